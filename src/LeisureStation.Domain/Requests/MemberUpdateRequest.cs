using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員更新リクエスト。
/// </summary>
public sealed class MemberUpdateRequest : MemberRequestBase
{
    /// <summary>残高（ポイント）</summary>
    [JsonPropertyName("remainingPoint")]
    public decimal? RemainingPoint { get; set; }

    /// <summary>マイレージ</summary>
    [JsonPropertyName("mileage")]
    public int? Mileage { get; set; }

    /// <summary>プレミアム残高（当月分）</summary>
    [JsonPropertyName("remainingPremiumPoint")]
    public decimal? RemainingPremiumPoint { get; set; }
}
