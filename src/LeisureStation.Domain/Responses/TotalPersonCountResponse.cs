/*
 * Count can only be set during object initialization and is serialized under the key count.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>来場人数集計の取得結果。</summary>
public sealed class TotalPersonCountResponse
{
    [JsonPropertyName("count")]
    public int Count { get; init; }
}
