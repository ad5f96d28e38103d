/*
 * Optional values for a member's balance, visit statistics and mileage. Every property is
 * nullable, so each one can be left unset.
 */
namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 登録会員残高・訪問統計・マイレージ等の更新リクエスト
/// </summary>
public class MemberBalanceUpdateRequest
{
    public DateTime? ExpiryOn { get; set; }

    public DateTime? LastVisitOn { get; set; }

    public int? VisitCount { get; set; }

    public decimal? RemainingPoint { get; set; }

    public decimal? RemainingPremiumPoint { get; set; }

    public int? Mileage { get; set; }

    public int? ServiceCageCount { get; set; }
}
