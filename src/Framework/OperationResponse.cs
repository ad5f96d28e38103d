/*
 * Success-or-failure reply whose Message starts as an empty string rather than null.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Framework;

/// <summary>
/// 操作結果を表すレスポンス
/// </summary>
public class OperationResponse
{
    public bool Success { get; set; }

    public string Message { get; set; } = string.Empty;
}
