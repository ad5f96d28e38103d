/*
 * An immutable response record holding a snapshot of one closing: when it ran, which facility,
 * terminal and staff it concerns, weather, cash amounts, two sets of denomination counts, and
 * member, point and ball tallies. CreateDefaults builds a baseline instance from an execution time
 * alone, leaving every other value empty or zero.
 */
namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// As a sealed record with init-only properties, instances compare by value, and changes are made
/// through with-expressions that return modified copies.
/// </summary>
public sealed record NewClosingResponse
{
    /// <summary>
    /// The only member CreateDefaults takes from its caller; the value is stored as given, with no
    /// check or conversion of its DateTime kind.
    /// </summary>
    public DateTime ExecutedAt { get; init; }

    public DateOnly? ClosingOn { get; init; }

    public int ClosingType { get; init; }

    public int? FacilityId { get; init; }

    public int? CashTerminalId { get; init; }

    public int? StaffId { get; init; }

    public string? Weather { get; init; }

    public decimal? MaxTemperature { get; init; }

    public decimal? MinTemperature { get; init; }

    public decimal Balance { get; init; }

    public decimal LoanAmount { get; init; }

    /// <summary>
    /// Nullable amounts let null mean not supplied, apart from an actual zero; Balance and
    /// LoanAmount above cannot be null and start at 0.
    /// </summary>
    public decimal? AllAmount { get; init; }

    public decimal? CreditAmount { get; init; }

    public decimal? CashAmount { get; init; }

    public decimal? OnAccountAmount { get; init; }

    public decimal? GiftCertificateAmount { get; init; }

    public decimal? ChangeFundReserve { get; init; }

    public decimal? Replenishment { get; init; }

    public decimal? CashInventory { get; init; }

    public decimal? BalanceDiscrepancy { get; init; }

    /// <summary>
    /// These totals are int, unlike the decimal amounts, so they hold whole numbers only.
    /// </summary>
    public int TotalSalesAmount { get; init; }

    public int TotalTaxAmount { get; init; }

    /// <summary>
    /// Each instance gets its own new counts object, so this property starts non-null and is not
    /// shared between records.
    /// </summary>
    public CashTerminalDenominationCountsResponse StorageDenominationCounts { get; init; } = new CashTerminalDenominationCountsResponse();

    public CashTerminalDenominationCountsResponse CashBoxDenominationCounts { get; init; } = new CashTerminalDenominationCountsResponse();

    public int MemberCount { get; init; }

    public decimal? PremiumPointBalance { get; init; }

    public decimal? PointBalance { get; init; }

    public decimal? MileagePointBalance { get; init; }

    public int BallLaunched { get; init; }

    public int ApproachMemberCount { get; init; }

    public DateTime? CreatedAt { get; init; }

    public DateTime? UpdatedAt { get; init; }

    /// <summary>
    /// Every value set here except ExecutedAt matches what a plain new instance already holds, so a
    /// property added later should be listed here too to keep the defaults explicit.
    /// </summary>
    public static NewClosingResponse CreateDefaults(DateTime executedAtUtc)
    {
        return new NewClosingResponse
        {
            ExecutedAt = executedAtUtc,
            ClosingOn = null,
            ClosingType = 0,
            FacilityId = null,
            CashTerminalId = null,
            StaffId = null,
            Weather = null,
            MaxTemperature = null,
            MinTemperature = null,
            Balance = 0m,
            LoanAmount = 0m,
            AllAmount = null,
            CreditAmount = null,
            CashAmount = null,
            OnAccountAmount = null,
            GiftCertificateAmount = null,
            ChangeFundReserve = null,
            Replenishment = null,
            CashInventory = null,
            BalanceDiscrepancy = null,
            TotalSalesAmount = 0,
            TotalTaxAmount = 0,
            StorageDenominationCounts = new CashTerminalDenominationCountsResponse(),
            CashBoxDenominationCounts = new CashTerminalDenominationCountsResponse(),
            MemberCount = 0,
            PremiumPointBalance = null,
            PointBalance = null,
            MileagePointBalance = null,
            BallLaunched = 0,
            ApproachMemberCount = 0,
            CreatedAt = null,
            UpdatedAt = null
        };
    }
}
