/*
 * Holds one sale item's yearly point usage within a yearly closing: the quantity and the point,
 * premium point and mileage totals, summed by YearlyClosing from the monthly rows of the same
 * item, which it keeps links to.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 商品別ポイント利用一覧
/// </summary>
public class YearlyClosingPointUsageBySaleItem : Auditable {
    /// <summary>
    /// 商品別ポイント利用ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 年度締めID
    /// </summary>
    public int YearlyClosingId { get; set; }

    /// <summary>
    /// The back-reference to the owning closing is left out of JSON output, which avoids a cycle
    /// with YearlyClosing's collection.
    /// </summary>
    [ForeignKey(nameof(YearlyClosingId))]
    [JsonIgnore]
    public virtual YearlyClosing? YearlyClosing { get; set; }

    /// <summary>
    /// 商品ID
    /// </summary>
    public int? SaleItemId { get; set; }

    /// <summary>
    /// The sale item is nullable and not JSON-ignored, so it is serialized whenever it has been
    /// loaded.
    /// </summary>
    [ForeignKey(nameof(SaleItemId))]
    public virtual SaleItem? SaleItem { get; set; }

    /// <summary>
    /// 個数
    /// </summary>
    public int Quantity { get; set; }

    /// <summary>
    /// ポイント利用
    /// </summary>
    [Precision(18, 2)]
    public decimal Point { get; set; }

    /// <summary>
    /// プレミアムポイント利用
    /// </summary>
    [Precision(18, 2)]
    public decimal PremiumPoint { get; set; }

    /// <summary>
    /// マイレージ利用
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// This is filled when the yearly closing's point-usage breakdown is rebuilt, with the monthly
    /// rows whose sums make up this row.
    /// </summary>
    public virtual ICollection<MonthlyClosingPointUsageBySaleItem> MonthlyClosingPointUsagesBySaleItem { get; set; } = [];
}
