/*
 * Carries one fiscal year's closing totals and two detail lists for an upsert. ApplyScalarsTo
 * writes only the scalar figures onto a YearlyClosing the caller already holds. The caller turns
 * the list items into entities, each through its own ToEntity.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 年次締め更新リクエスト（年度 upsert 用）。
/// FiscalYear 自体はルート ({fiscalYear}) から取り、リクエストには含めない想定。
/// </summary>
public class UpdateYearlyClosingRequest
{
    public decimal? CashAmount { get; set; }
    public decimal? CreditAmount { get; set; }
    public decimal? OnAccountAmount { get; set; }
    public decimal? GiftCertificateAmount { get; set; }
    /// <summary>
    /// These three counts are non-nullable, so a request that omits them writes 0 to the target.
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
    /// Both lists start empty, so a request body without them yields empty lists instead of null.
    /// </summary>
    public IList<YearlyClosingSaleBySaleItemWriteRequest> SalesBySaleItem { get; set; }
        = new List<YearlyClosingSaleBySaleItemWriteRequest>();

    public IList<YearlyClosingVisitorWriteRequest> Visitors { get; set; }
        = new List<YearlyClosingVisitorWriteRequest>();

    /// <summary>
    /// Copies all thirteen scalars with no null checks, so a null amount in the request overwrites
    /// the stored amount with null. The target's detail collections are not touched.
    /// </summary>
    public void ApplyScalarsTo(YearlyClosing target)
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
