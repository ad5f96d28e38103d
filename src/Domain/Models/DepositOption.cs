/*
 * Entity for a deposit option holding a tax-inclusive total, a pre-tax unit price, the tax amount
 * and the premium points it adds. The three amounts are stored separately, and nothing here
 * computes one from another. Its usable cash terminals and membership categories are reached
 * through the join entities DepositOptionCashTerminal and DepositOptionMembershipCategory.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// The link collections start empty and are skipped by JSON serialization, so a serialized option
/// leaves out its terminal and category links.
/// </summary>
public class DepositOption : Auditable
{
    /// <summary>ID</summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>合計料金（税込）</summary>
    [Precision(18, 2)]
    public decimal TotalAmount { get; set; }

    /// <summary>単価（税抜）</summary>
    [Precision(18, 2)]
    public decimal Price { get; set; }

    /// <summary>消費税</summary>
    [Precision(18, 2)]
    public decimal Tax { get; set; }

    /// <summary>プレミアムポイント加算量</summary>
    public int PremiumPoint { get; set; }

    /// <summary>利用可能端末リンク</summary>
    [JsonIgnore]
    public virtual ICollection<DepositOptionCashTerminal> CashTerminalLinks { get; set; } = [];

    /// <summary>利用可能会員カテゴリリンク</summary>
    [JsonIgnore]
    public virtual ICollection<DepositOptionMembershipCategory> MembershipCategoryLinks { get; set; } = [];
}
