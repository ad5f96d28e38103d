/*
 * Models a cash terminal that optionally belongs to a facility and optionally holds a denomination
 * balance. TryValidate checks a terminal in a fixed order and reports the first failure through
 * its out message. The facility and the related history, deposit-link and closing collections are
 * excluded from JSON, and the collections start as empty lists.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

using Net.Obmeno.LeisureStation.Domain.Framework;

/// <summary>
/// 現金入出金端末（レジ）
/// </summary>
public class CashTerminal : Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 施設ID
    /// </summary>
    public int? FacilityId { get; set; }

    /// <summary>
    /// 施設
    /// </summary>
    [ForeignKey("FacilityId")]
    [JsonIgnore]
    public virtual Facility? Facility { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public required string Name { get; set; }

    /// <summary>
    /// 設置場所
    /// </summary>
    public string? Address { get; set; }

    /// <summary>
    /// 金種残高（基準釣銭）
    /// </summary>
    public virtual CashTerminalBalance? Balance { get; set; }

    /// <summary>
    /// CashTerminal モデルの不変条件を検証（名称必須・金種枚数非負 等）を行う。
    /// API 側の入力検証失敗メッセージはドメインと区別したい場合に外から補ってよい。
    /// </summary>
    public static bool TryValidate(CashTerminal? terminal, out string? errorMessage)
    {
        // The out parameter must be assigned on every path, so it is cleared first and stays null
        // on success.
        errorMessage = null;
        // Null is rejected first so that the later checks never dereference it.
        if (terminal == null) { errorMessage = "入出金端末が指定されていません。"; return false; }
        // Whitespace-only names such as "  " fail just like null or empty ones.
        if (string.IsNullOrWhiteSpace(terminal.Name)) { errorMessage = "名称は必須です。"; return false; }
        // The pattern binds only a non-null Balance, so a terminal without a balance passes, and
        // the count rule itself lives in CashTerminalBalance.
        if (terminal.Balance is { } bal && !bal.AreAllCountsNonNegative())
        {
            errorMessage = "金種別の枚数は 0 以上である必要があります。";
            return false;
        }
        // Only the first failing check is reported: a blank name together with a negative count
        // yields just the name message.
        return true;
    }

    /// <summary>
    /// 入出金履歴一覧
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<CashTerminalOperationHistory> OperationHistories { get; set; } =
        new List<CashTerminalOperationHistory>();

    /// <summary>
    /// 預かりパックマスターと対応可能な入出金端末の中間
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<DepositOptionCashTerminal> DepositOptionLinks { get; set; } =
        new List<DepositOptionCashTerminal>();

    /// <summary>
    /// 会計単位のレジ締め履歴一覧
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<CashTerminalClosing> CashTerminalClosings { get; set; } =
        new List<CashTerminalClosing>();
}
