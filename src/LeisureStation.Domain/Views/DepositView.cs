/*
 * One deposit by a member: when it was made, how much, the payment method and transaction kind, a
 * recording date, and an optional cash terminal and staff.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 入金
/// </summary>
public class DepositView
{
    public int Id { get; set; }
    public int MemberId { get; set; }
    public MemberView? Member { get; set; }
    public DateTime DepositedAt { get; set; }
    public decimal Amount { get; set; }
    /// <summary>
    /// CreditAmount is a required decimal kept apart from Amount, and nothing here relates the two.
    /// </summary>
    public decimal CreditAmount { get; set; }
    public PaymentMethod PaymentMethod { get; set; }
    public DepositTransactionKind TransactionKind { get; set; }
    public DateTime RecordingOn { get; set; }
    public int? CashTerminalId { get; set; }
    public int? StaffId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
