/*
 * Refund input that requires a staff id and a note, with an optional cash breakdown and timestamp.
 */
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class DepositRefundRequest
{
    /// <summary>
    /// A null id fails Required, and 0 or below fails Range.
    /// </summary>
    [Required(ErrorMessage = "担当スタッフIDが必須です。")]
    [Range(1, int.MaxValue, ErrorMessage = "担当スタッフIDは1以上である必要があります。")]
    public int? StaffId { get; set; }

    [Required(AllowEmptyStrings = false, ErrorMessage = "備考が必須です。")]
    [StringLength(1000)]
    public string? Note { get; set; }

    public CashDenominationCounts? CashDenomination { get; set; }

    public bool SkipCashTerminalDenominationApply { get; set; }

    public DateTime? DepositedAt { get; set; }
}
