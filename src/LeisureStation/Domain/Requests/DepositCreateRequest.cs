/*
 * Collects what is needed to record a deposit for a member: amounts, tax, credit and
 * gift-certificate parts, point, mileage and premium point, payment method, transaction kind, cash
 * terminal, staff and timestamps. CashDenominationCounts, which the refund request also uses, can
 * give the yen coins and bills involved as ten plain counts.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class DepositCreateRequest
{
    public int MemberId { get; set; }
    public string? RelationCode { get; set; }
    public decimal Amount { get; set; }
    public decimal Price { get; set; }
    public decimal DiscountAmount { get; set; }
    public decimal Tax { get; set; }
    public decimal CreditAmount { get; set; }
    public decimal GiftCertificateAmount { get; set; }
    public int Point { get; set; }
    public int Mileage { get; set; }
    public decimal PremiumPoint { get; set; }
    public PaymentMethod PaymentMethod { get; set; }
    public DepositTransactionKind TransactionKind { get; set; }
    public DateTime RecordingOn { get; set; }
    public int CashTerminalId { get; set; }
    public int? StaffId { get; set; }
    public string? Note { get; set; }
    public bool SkipCashTerminalDenominationApply { get; set; }
    public DateTime DepositedAt { get; set; }
    /// <summary>
    /// Nullable, so a deposit may carry no breakdown at all; unlike the cash terminal update there
    /// is no InCashBox split and no range attribute on the counts.
    /// </summary>
    public CashDenominationCounts? CashDenomination { get; set; }
    public int ServiceCageCount { get; set; }
    public DepositStatus? Status { get; set; }
}

/// <summary>
/// Ten plain integer counts, one for each yen coin or bill, with no validation or behavior of their
/// own.
/// </summary>
public class CashDenominationCounts
{
    public int OneYenCoinCount { get; set; }
    public int FiveYenCoinCount { get; set; }
    public int TenYenCoinCount { get; set; }
    public int FiftyYenCoinCount { get; set; }
    public int HundredYenCoinCount { get; set; }
    public int FiveHundredYenCoinCount { get; set; }
    public int ThousandYenBillCount { get; set; }
    public int TwoThousandYenBillCount { get; set; }
    public int FiveThousandYenBillCount { get; set; }
    public int TenThousandYenBillCount { get; set; }
}
