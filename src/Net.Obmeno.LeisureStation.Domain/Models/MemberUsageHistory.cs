/*
 * Records one usage event of a member, optionally tied to a bay or a cash terminal, with a type, a
 * time, and nullable amounts and remaining values. TryValidate checks only the minimum fields and
 * reports the first failure as a message.
 */
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員利用履歴
/// </summary>
public class MemberUsageHistory : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Here ForeignKey sits on the id and names the navigation, which EF Core reads the same as
    /// placing it on the navigation.
    /// </summary>
    [ForeignKey(nameof(Member))]
    public int MemberId { get; set; }
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// Bay and terminal ids are nullable, so an event may reference neither.
    /// </summary>
    public int? BayId { get; set; }
    [ForeignKey(nameof(BayId))]
    [JsonIgnore]
    public virtual Bay? Bay { get; set; }

    public int? CashTerminalId { get; set; }
    [ForeignKey(nameof(CashTerminalId))]
    [JsonIgnore]
    public virtual CashTerminal? CashTerminal { get; set; }

    public DateTime ExecutedAt { get; set; }

    public MemberUsageHistoryType HistoryType { get; set; }

    public int? Point { get; set; }

    /// <summary>
    /// Precision(18, 2) stores these decimals with two fractional digits.
    /// </summary>
    [Precision(18, 2)]
    public decimal? Amount { get; set; }

    [Precision(18, 2)]
    public decimal? PremiumPoint { get; set; }

    public int? CageCount { get; set; }

    /// <summary>
    /// All three remaining values are nullable ints, so a row may leave any of them unset.
    /// </summary>
    public int? Remaining { get; set; }

    public int? PremiumRemaining { get; set; }

    public int? PointRemaining { get; set; }

    public PaymentMethod? PaymentMethod { get; set; }

    public string? Content { get; set; }

    /// <summary>
    /// Returns true with errorMessage null when valid. Otherwise it returns false with the message
    /// of the first failing check, tested in the order null, member id, type.
    /// </summary>
    public static bool TryValidate(MemberUsageHistory? history, out string? errorMessage)
    {
        errorMessage = null;
        // Checked first so the later lines never dereference null.
        if (history == null)
        {
            errorMessage = "会員利用履歴が指定されていません。";
            return false;
        }

        // Zero or negative ids fail; for example, an object whose MemberId was left at the default
        // 0.
        if (history.MemberId <= 0)
        {
            errorMessage = "会員IDが不正です。";
            return false;
        }

        // Catches values cast from integers outside the enum, such as (MemberUsageHistoryType)999.
        // The amounts and optional ids are not checked.
        if (!Enum.IsDefined(typeof(MemberUsageHistoryType), history.HistoryType))
        {
            errorMessage = "会員利用履歴種別が不正です。";
            return false;
        }

        return true;
    }
}
