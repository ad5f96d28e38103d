/*
 * Entity for one closing's sales totals for a single sale item, stored through EF Core, plus a
 * builder that creates these rows from orders. BuildList skips Charged orders and flattens their
 * order items. It groups the items by a normalized sale item id and sums quantity, rounded
 * amounts, tax, a prorated discount and per-payment-method amounts. Groups that are entirely zero
 * are dropped, and each source OrderItem is linked back to its new row. BuildList leaves ClosingId
 * and Closing unset.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 締めごとの品目別売上（1締め・1品目）。Amount は金額合計。
/// </summary>
public class ClosingSaleBySaleItem : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int ClosingId { get; set; }

    [ForeignKey(nameof(ClosingId))]
    [JsonIgnore]
    public virtual Closing Closing { get; set; } = null!;

    /// <summary>月次集計経由の場合に設定。Closing 由来の場合は null</summary>
    public int? MonthlyClosingSaleBySaleItemId { get; set; }

    [ForeignKey(nameof(MonthlyClosingSaleBySaleItemId))]
    [JsonIgnore]
    public virtual MonthlyClosingSaleBySaleItem? MonthlyClosingSaleBySaleItem { get; set; }

    /// <summary>
    /// Null here stands for the combined row of items whose id was missing, not positive, or
    /// outside the valid set.
    /// </summary>
    public int? SaleItemId { get; set; }

    [ForeignKey(nameof(SaleItemId))]
    public virtual SaleItem? SaleItem { get; set; }

    public int Quantity { get; set; }

    /// <summary>税込金額（表示用。明細の金額合計）</summary>
    [Precision(18, 2)]
    public decimal Amount { get; set; }

    /// <summary>消費税額（明細の TaxAmount の合計）。</summary>
    [Precision(18, 2)]
    public decimal TaxAmount { get; set; }

    /// <summary>税抜金額（表示用。Amount - TaxAmount）</summary>
    [NotMapped]
    public decimal AmountExcludingTax => Amount - TaxAmount;

    /// <summary>値引き金額</summary>
    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }

    /// <summary>クレジットカード利用金額（PaymentMethod=CreditCard の明細の Amount 合計）</summary>
    [Precision(18, 2)]
    public decimal CreditCardAmount { get; set; }

    /// <summary>掛売利用金額（PaymentMethod=OnAccount の明細の Amount 合計）</summary>
    [Precision(18, 2)]
    public decimal OnAccountAmount { get; set; }

    /// <summary>
    /// BuildList sets this link from the OrderItem side and does not add to this collection itself.
    /// </summary>
    public virtual ICollection<OrderItem> OrderItems { get; set; } = new List<OrderItem>();

    /// <summary>OrderItem リストから品目別リストを生成する。</summary>
    public static IReadOnlyList<ClosingSaleBySaleItem> BuildList(
        IReadOnlyList<Order> orders,
        ISet<int> validSaleItemIds)
    {
        ArgumentNullException.ThrowIfNull(orders);
        ArgumentNullException.ThrowIfNull(validSaleItemIds);

        var result = new List<ClosingSaleBySaleItem>();

        // PaymentMethod = Charged を除外
        var saleBucket = orders
            .Where(o => o.PaymentMethod != PaymentMethod.Charged)
            .SelectMany(o => (o.OrderItems ?? Enumerable.Empty<OrderItem>()).Select(oi => (
                OrderItem: oi,
                PaymentMethod: o.PaymentMethod,
                DiscountAmount: o.DiscountAmount,
                OrderAmount: o.Amount,
                LineAmount: decimal.Round(oi.Amount ?? 0, 0, MidpointRounding.AwayFromZero),
                LineTaxAmount: decimal.Round(oi.TaxAmount ?? 0, 0, MidpointRounding.AwayFromZero)
            )))
            .GroupBy(x => NormalizeSaleItemId(x.OrderItem.SaleItemId, validSaleItemIds))
            .Select(g => new
            {
                SaleItemKey = g.Key,
                SourceItems = g.Select(x => x.OrderItem).ToList(),
                Quantity = g.Sum(x => x.OrderItem.Quantity),
                Amount = g.Sum(x => x.LineAmount),
                TaxAmount = g.Sum(x => x.LineTaxAmount),
                DiscountAmount = g.Sum(x => x.OrderAmount > 0 ? x.DiscountAmount * (x.OrderItem.Amount ?? 0) / x.OrderAmount : 0),
                CreditCardAmount = g.Where(x => x.PaymentMethod == PaymentMethod.CreditCard).Sum(x => x.OrderItem.Amount ?? 0),
                OnAccountAmount = g.Where(x => x.PaymentMethod == PaymentMethod.OnAccount).Sum(x => x.OrderItem.Amount ?? 0)
            })
            .Where(x => x.Quantity != 0 || x.Amount != 0 || x.TaxAmount != 0)
            .ToList();
        
        foreach (var item in saleBucket)
        {
            var closingSaleBySaleItem = new ClosingSaleBySaleItem
            {
                SaleItemId = item.SaleItemKey,
                Quantity = item.Quantity,
                Amount = item.Amount,
                TaxAmount = item.TaxAmount,
                DiscountAmount = item.DiscountAmount,
                CreditCardAmount = item.CreditCardAmount,
                OnAccountAmount = item.OnAccountAmount
            };
            foreach (var oi in item.SourceItems)
            {
                // Items in dropped groups are not relinked and keep whatever link they already
                // had.
                oi.ClosingSaleBySaleItem = closingSaleBySaleItem;
            }

            result.Add(closingSaleBySaleItem);
        }
        
        return result;
    }

    /// <summary>
    /// Returns the id only when it is positive and in the set. For example, 0 gives null, and 5
    /// gives null when 5 is not in the set.
    /// </summary>
    internal static int? NormalizeSaleItemId(int? saleItemId, ISet<int> validSaleItemIds)
    {
        if (saleItemId is not int id || id <= 0)
            return null;
        if (!validSaleItemIds.Contains(id))
            return null;
        return id;
    }
}
