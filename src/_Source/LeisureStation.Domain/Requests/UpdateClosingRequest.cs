/*
 * Carries the writable fields of a daily closing as raw form values, and ApplyScalarsTo copies the
 * scalar values onto a Closing entity. The four child lists are only held here, for a caller to
 * add separately. Dates arrive as strings and are parsed during the copy, so bad input surfaces
 * only when ApplyScalarsTo runs.
 */
using System.Globalization;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class UpdateClosingRequest
{
    public string? ExecutedAt { get; set; }
    /// <summary>
    /// Must parse as a date; if it is never set, the empty default makes ApplyScalarsTo throw.
    /// </summary>
    public string ClosingOn { get; set; } = "";
    public int ClosingType { get; set; }
    public int? StaffId { get; set; }
    public decimal LoanAmount { get; set; }
    public string? Weather { get; set; }
    public decimal? MaxTemperature { get; set; }
    public decimal? MinTemperature { get; set; }
    public decimal? CreditAmount { get; set; }
    public decimal? CashAmount { get; set; }
    public decimal? OnAccountAmount { get; set; }
    public decimal? GiftCertificateAmount { get; set; }
    public int MemberCount { get; set; }
    public decimal? PremiumPointBalance { get; set; }
    public decimal? PointBalance { get; set; }
    public decimal? MileagePointBalance { get; set; }
    public int BallLaunched { get; set; }
    public int ApproachMemberCount { get; set; }
    public int? TotalSalesAmount { get; set; }
    public int? TotalTaxAmount { get; set; }
    public int? DiscountCount { get; set; }

    public IList<CashTerminalClosingWriteRequest> CashTerminalClosings { get; set; } = new List<CashTerminalClosingWriteRequest>();
    public IList<ClosingVisitorWriteRequest> Visitors { get; set; } = new List<ClosingVisitorWriteRequest>();
    public IList<ClosingSaleBySaleItemWriteRequest> SalesBySaleItem { get; set; } = new List<ClosingSaleBySaleItemWriteRequest>();
    public IList<ClosingPointUsageBySaleItemWriteRequest> PointUsagesBySaleItem { get; set; } = new List<ClosingPointUsageBySaleItemWriteRequest>();

    /// <summary>
    /// スカラー値（ClosingOn / ClosingType / StaffId / 各 amount）をエンティティに反映する。
    /// Children はハンドラで Save 前に Add する前提。
    /// </summary>
    public void ApplyScalarsTo(Closing target)
    {
        // Parsing happens before any assignment, so an invalid ClosingOn leaves the target entity
        // untouched.
        if (!DateOnly.TryParse(ClosingOn, out var parsedClosingOn))
        {
            throw new InvalidOperationException("Invalid ClosingOn format. Expected yyyy-MM-dd.");
        }
        target.ClosingOn = parsedClosingOn;
        target.ClosingType = (ClosingType)ClosingType;
        // A null, zero or negative StaffId clears the staff link, because a lifted comparison with
        // null is false and 0 > 0 is also false.
        target.StaffId = StaffId > 0 ? StaffId : null;
        target.LoanAmount = LoanAmount;
        target.Weather = Weather;
        target.MaxTemperature = MaxTemperature;
        target.MinTemperature = MinTemperature;
        target.CashAmount = CashAmount;
        target.CreditAmount = CreditAmount;
        target.OnAccountAmount = OnAccountAmount;
        target.GiftCertificateAmount = GiftCertificateAmount;
        target.MemberCount = MemberCount;
        target.PremiumPointBalance = PremiumPointBalance;
        target.PointBalance = PointBalance;
        target.MileagePointBalance = MileagePointBalance;
        target.BallLaunched = BallLaunched;
        target.ApproachMemberCount = ApproachMemberCount;
        target.TotalSalesAmount = TotalSalesAmount;
        target.TotalTaxAmount = TotalTaxAmount;
        // Unlike the other nullable fields, a null DiscountCount keeps the entity's existing value
        // instead of overwriting it.
        if (DiscountCount.HasValue) target.DiscountCount = DiscountCount.Value;

        // A missing, blank or unparsable ExecutedAt is skipped, and the entity keeps its previous
        // value. RoundtripKind makes a value with an offset such as +09:00 come back as Local,
        // which ToUniversalTime then shifts to UTC; a value ending in Z is already Utc and stays
        // as it is.
        if (!string.IsNullOrWhiteSpace(ExecutedAt)
            && DateTime.TryParse(ExecutedAt, null, System.Globalization.DateTimeStyles.RoundtripKind, out var parsedExecAt))
        {
            // UTC 化（Kind 未指定は UTC とみなす）
            target.ExecutedAt = parsedExecAt.Kind == DateTimeKind.Unspecified
                ? DateTime.SpecifyKind(parsedExecAt, DateTimeKind.Utc)
                : parsedExecAt.ToUniversalTime();
        }
    }
}
