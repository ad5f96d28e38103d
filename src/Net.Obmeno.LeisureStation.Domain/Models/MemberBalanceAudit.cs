using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員残高の定期整合性監査結果。
/// </summary>
public class MemberBalanceAudit : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int MemberId { get; set; }

    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// 入出金履歴から再計算したプリペイド残高
    /// </summary>
    [Precision(18, 2)]
    public decimal CalculatedRemaining { get; set; }

    /// <summary>
    /// 入出金履歴から再計算したプレミアム残高
    /// </summary>
    [Precision(18, 2)]
    public decimal CalculatedPremium { get; set; }

    /// <summary>
    /// 入出金履歴から再計算したマイレージ残高
    /// </summary>
    [Precision(18, 2)]
    public decimal CalculatedMileage { get; set; }

    /// <summary>
    /// 監査時点のMemberBalanceに保存されていたプリペイド残高
    /// </summary>
    [Precision(18, 2)]
    public decimal StoredRemaining { get; set; }

    /// <summary>
    /// 監査時点のMemberBalanceに保存されていたプレミアム残高
    /// </summary>
    [Precision(18, 2)]
    public decimal StoredPremium { get; set; }

    /// <summary>
    /// 監査時点のMemberBalanceに保存されていたマイレージ残高
    /// </summary>
    [Precision(18, 2)]
    public decimal StoredMileage { get; set; }

    /// <summary>
    /// プリペイド残高差分（Calculated - Stored）
    /// </summary>
    [Precision(18, 2)]
    public decimal RemainingDiff { get; set; }

    /// <summary>
    /// プレミアム残高差分（Calculated - Stored）
    /// </summary>
    [Precision(18, 2)]
    public decimal PremiumDiff { get; set; }

    /// <summary>
    /// マイレージ残高差分（Calculated - Stored）
    /// </summary>
    [Precision(18, 2)]
    public decimal MileageDiff { get; set; }

    /// <summary>
    /// 計算値と保存値に差異があるか
    /// </summary>
    public bool IsMismatch { get; set; }

    /// <summary>
    /// 監査実施日時
    /// </summary>
    public DateTime AuditedAt { get; set; }
}
