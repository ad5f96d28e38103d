using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// ボール自販機（AG009）の使用履歴登録リクエスト。
/// UsageBallCount / UsageAmount は NULL（未使用）を許容。
/// </summary>
public class BallVendorUsageHistoryRequest
{
    /// <summary>使用ボール数。</summary>
    [JsonPropertyName("usageBallCount")]
    public int? UsageBallCount { get; set; }

    /// <summary>お支払い金額。</summary>
    [JsonPropertyName("usageAmount")]
    public decimal? UsageAmount { get; set; }

    /// <summary>入場料。</summary>
    [JsonPropertyName("entranceFee")]
    public decimal? EntranceFee { get; set; }

    /// <summary>使用日時。送信時はクライアント（端末）の現在日時を設定する。未指定時はサーバー側で現在日時を設定する。</summary>
    [JsonPropertyName("usedAt")]
    public DateTime? UsedAt { get; set; }
}
