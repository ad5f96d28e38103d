/*
 * Carries one integer count, serialized as the JSON property "count".
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

public sealed class BallLaunchedCountResponse
{
    [JsonPropertyName("count")]
    public int Count { get; init; }
}
