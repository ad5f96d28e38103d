/*
 * Carries a month's closing figures and its two detail lists for an update. ApplyScalarsTo writes
 * the scalars onto a MonthlyClosing the caller already loaded. Rebuilding the sale item and
 * visitor rows from SalesBySaleItem and Visitors is left to the caller.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 月次締め更新リクエスト。スカラー景気指標と明細コレクションを一度に置き換える。
/// </summary>
public class UpdateMonthlyClosingRequest
{
    public decimal? CashAmount { get; set; }
    public decimal? CreditAmount { get; set; }
    public decimal? OnAccountAmount { get; set; }
    public decimal? GiftCertificateAmount { get; set; }
    /// <summary>
    /// These counts are non-nullable, so omitting one in the request writes 0 to the target.
    /// </summary>
    public int BallLaunched { get; set; }
    public int MemberCount { get; set; }
    public int ApproachMemberCount { get; set; }
    public decimal? TotalSalesAmount { get; set; }
    public decimal? TotalTaxAmount { get; set; }
    public decimal? TotalDiscountAmount { get; set; }
    public decimal? PointBalance { get; set; }
    public decimal? PremiumPointBalance { get; set; }
    public decimal? MileagePointBalance { get; set; }

    /// <summary>
    /// Both lists start empty, so a request without these arrays still gives the caller a non-null
    /// list to iterate.
    /// </summary>
    public IList<MonthlyClosingSaleBySaleItemWriteRequest> SalesBySaleItem { get; set; }
        = new List<MonthlyClosingSaleBySaleItemWriteRequest>();

    public IList<MonthlyClosingVisitorWriteRequest> Visitors { get; set; }
        = new List<MonthlyClosingVisitorWriteRequest>();

    /// <summary>
    /// Copies the thirteen scalars one to one with no null checks, so a null amount clears the
    /// stored value. The target's detail collections are left as they are.
    /// </summary>
    public void ApplyScalarsTo(MonthlyClosing target)
    {
        target.CashAmount = CashAmount;
        target.CreditAmount = CreditAmount;
        target.OnAccountAmount = OnAccountAmount;
        target.GiftCertificateAmount = GiftCertificateAmount;
        target.BallLaunched = BallLaunched;
        target.MemberCount = MemberCount;
        target.ApproachMemberCount = ApproachMemberCount;
        target.TotalSalesAmount = TotalSalesAmount;
        target.TotalTaxAmount = TotalTaxAmount;
        target.TotalDiscountAmount = TotalDiscountAmount;
        target.PointBalance = PointBalance;
        target.PremiumPointBalance = PremiumPointBalance;
        target.MileagePointBalance = MileagePointBalance;
    }
}
