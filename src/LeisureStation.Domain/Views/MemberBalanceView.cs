/*
 * A member's money and visit totals: last visit, visit count and expiry; deposit, usage, remaining
 * and premium remaining amounts; and mileage, points and service cage count.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員残高
/// </summary>
public class MemberBalanceView
{
    public int Id { get; set; }
    public int MemberId { get; set; }
    public DateTime LastVisitOn { get; set; }
    public int VisitCount { get; set; }
    public DateTime ExpiryOn { get; set; }
    public decimal DepositAmount { get; set; }
    public decimal UsageAmount { get; set; }
    /// <summary>
    /// RemainingAmount is stored beside DepositAmount and UsageAmount, and nothing here recomputes
    /// it from them.
    /// </summary>
    public decimal RemainingAmount { get; set; }
    public decimal PremiumRemainingAmount { get; set; }
    public int Mileage { get; set; }
    public int Point { get; set; }
    public int ServiceCageCount { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
