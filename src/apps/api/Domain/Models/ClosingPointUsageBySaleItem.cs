/*
 * Turns the charged orders of one closing into per-sale-item point usage rows, plus at most one
 * row with a null SaleItemId that collects lines whose sale item id is not accepted and points
 * that cannot be assigned to any line. BuildList groups each order's lines, splits the order's
 * UsedPoint and UsedPremiumPoint across its lines in proportion to positive line amounts, and sums
 * the results into per-item tuple buckets through the AddPointUsageToBucket helpers. It then
 * builds one entity per bucket and points each contributing OrderItem's
 * ClosingPointUsageBySaleItem at that entity, so the input order items are changed as a side
 * effect. Closing and ClosingId are left unset here.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 締めごとの品目別ポイント利用（1締め・1品目）。Point = 通常ポイント利用、PremiumPoint = プレミアムポイント利用。
/// </summary>
public class ClosingPointUsageBySaleItem : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int ClosingId { get; set; }

    [ForeignKey(nameof(ClosingId))]
    [JsonIgnore]
    public virtual Closing Closing { get; set; } = null!;

    /// <summary>月次集計経由の場合に設定</summary>
    public int? MonthlyClosingPointUsageBySaleItemId { get; set; }

    [ForeignKey(nameof(MonthlyClosingPointUsageBySaleItemId))]
    [JsonIgnore]
    public virtual MonthlyClosingPointUsageBySaleItem? MonthlyClosingPointUsageBySaleItem { get; set; }

    /// <summary>
    /// Null marks the catch-all row for lines whose sale item id NormalizeSaleItemId does not
    /// resolve, and for order-level points with no usable lines.
    /// </summary>
    public int? SaleItemId { get; set; }

    [ForeignKey(nameof(SaleItemId))]
    public virtual SaleItem? SaleItem { get; set; }

    /// <summary>
    /// Sum of the Quantity of every line assigned to this row, including lines that received no
    /// points.
    /// </summary>
    public int Quantity { get; set; }

    /// <summary>通常ポイント利用（UsedPoint 按分）。</summary>
    [Precision(18, 2)]
    public decimal Point { get; set; }

    /// <summary>プレミアムポイント利用（UsedPremiumPoint 按分）。</summary>
    [Precision(18, 2)]
    public decimal PremiumPoint { get; set; }

    /// <summary>
    /// BuildList adds only 0 here, so rows it builds keep Mileage at 0.
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// Holds the lines whose ClosingPointUsageBySaleItem BuildList set to this row.
    /// </summary>
    public virtual ICollection<OrderItem> OrderItems { get; set; } = new List<OrderItem>();

    /// <summary>OrderItem リストから品目別ポイント利用リストを生成する。</summary>
    public static IReadOnlyList<ClosingPointUsageBySaleItem> BuildList(
        IReadOnlyList<Order> orders,
        ISet<int> validSaleItemIds)
    {
        // Both inputs are required; an empty order list just yields an empty result.
        ArgumentNullException.ThrowIfNull(orders);
        ArgumentNullException.ThrowIfNull(validSaleItemIds);

        var result = new List<ClosingPointUsageBySaleItem>();

        // PaymentMethod = Charged のみ対象
        var targetOrders = orders
            .Where(o => o.PaymentMethod == PaymentMethod.Charged)
            .ToList();

        if (targetOrders.Count == 0)
            return result;
        
        // Lines are keyed by their own OrderId, not by the order they came from, and a null
        // OrderItems collection counts as no lines.
        var linesByOrderId = targetOrders
            .SelectMany(o => o.OrderItems ?? Enumerable.Empty<OrderItem>())
            .GroupBy(oi => oi.OrderId)
            .ToDictionary(g => g.Key, g => g.ToList());
        
        var pointByItem = new Dictionary<int, (decimal Point, decimal PremiumPoint, int Mileage, int Quantity)>();
        var orderItemsBySaleItemId = new Dictionary<int, HashSet<OrderItem>>();
        // The catch-all totals are a value tuple, so the helpers take it by ref to update it in
        // place.
        var pointByItemForOthers = (Point: 0m, PremiumPoint: 0m, Mileage: 0, Quantity: 0);
        var orderItemsForOthers = new HashSet<OrderItem>();

        foreach (var order in targetOrders)
        {
            // A null used point or premium point counts as 0.
            var orderUsedPoint = order.UsedPoint ?? 0;
            var orderUsedPremiumPoint = order.UsedPremiumPoint ?? 0;

            // この注文に紐づく明細が無ければスキップ（念のため）
            if (!linesByOrderId.TryGetValue(order.Id, out var lines) || lines.Count == 0)
            {
                // With no lines, the order's points can only go to the catch-all row, and no order
                // item is linked.
                if (orderUsedPoint != 0 || orderUsedPremiumPoint != 0)
                    AddPointUsageToBucketForOthers(ref pointByItemForOthers, orderUsedPoint, orderUsedPremiumPoint, 0);
                continue;
            }

            var sumAmountByOrder = lines.Sum(x => x.Amount ?? 0);

            // Amounts that cancel out, such as 500 and -500, leave no ratio to split by, so the
            // whole order's points go to the catch-all row.
            if (sumAmountByOrder <= 0)
            {
                if (orderUsedPoint != 0 || orderUsedPremiumPoint != 0)
                    AddPointUsageToBucketForOthers(ref pointByItemForOthers, orderUsedPoint, orderUsedPremiumPoint, 0);

                // Lines still count toward their item's Quantity and get linked, but with zero
                // points.
                foreach (var line in lines)
                {
                    var normalized = ClosingSaleBySaleItem.NormalizeSaleItemId(line.SaleItemId, validSaleItemIds);
                    if (normalized is int id)
                        AddPointUsageToBucket(pointByItem, orderItemsBySaleItemId, id, 0m, 0m, 0, line.Quantity, line);
                    else
                        AddPointUsageToBucketForOthers(ref pointByItemForOthers, orderItemsForOthers, 0m, 0m, 0, line.Quantity, line);
                }
                continue;
            }

            decimal amountSumBefore = 0;
            // Negative lines such as discounts are clamped to 0, so this sum is at least
            // sumAmountByOrder and therefore positive here.
            var positiveAmountByOrder = lines.Sum(x => Math.Max(x.Amount ?? 0, 0));
            foreach (var line in lines)
            {
                var amount = Math.Max(line.Amount ?? 0, 0);
                // The line covers the cumulative range from amountBefore to amountSumBefore, and
                // the share is taken from those cumulative bounds.
                var amountBefore = amountSumBefore;
                amountSumBefore += amount;

                var allocatedPoint = AllocateByAmountRatioWithLastAdjustment(
                    orderUsedPoint, positiveAmountByOrder, amountBefore, amountSumBefore);
                var allocatedPremiumPoint = AllocateByAmountRatioWithLastAdjustment(
                    orderUsedPremiumPoint, positiveAmountByOrder, amountBefore, amountSumBefore);

                // When NormalizeSaleItemId gives back an id the line goes to that item's bucket;
                // otherwise it goes to the catch-all row.
                var normalized = ClosingSaleBySaleItem.NormalizeSaleItemId(line.SaleItemId, validSaleItemIds);
                if (normalized is int id)
                    AddPointUsageToBucket(pointByItem, orderItemsBySaleItemId, id, allocatedPoint, allocatedPremiumPoint, 0, line.Quantity, line);
                else
                    AddPointUsageToBucketForOthers(ref pointByItemForOthers, orderItemsForOthers, allocatedPoint, allocatedPremiumPoint, 0, line.Quantity, line);
            }
        }

        // AddPointUsageToBucket registers an order item for every key it adds, so each bucket
        // yields a row even when all its totals are zero.
        foreach (var (saleItemId, totals) in pointByItem.Where(b=> b.Value.Point !=0 || b.Value.PremiumPoint !=0 || b.Value.Mileage !=0 || b.Value.Quantity !=0 || orderItemsBySaleItemId.ContainsKey(b.Key)))
        {
            var item = new ClosingPointUsageBySaleItem
            {
                SaleItemId = saleItemId,
                Point = totals.Point,
                PremiumPoint = totals.PremiumPoint,
                Mileage = totals.Mileage,
                Quantity = totals.Quantity
            };

            // This links the input order items to the new entity, which changes objects the caller
            // passed in.
            if (orderItemsBySaleItemId.TryGetValue(saleItemId, out var orderItems))
                foreach (var oi in orderItems)
                    oi.ClosingPointUsageBySaleItem = item;

            result.Add(item);
        }

        // The catch-all row is built only if it gathered a nonzero total or at least one line.
        if (pointByItemForOthers.Point != 0 || pointByItemForOthers.PremiumPoint != 0 || pointByItemForOthers.Mileage != 0 || pointByItemForOthers.Quantity != 0 || orderItemsForOthers.Count > 0)
        {
            var others = new ClosingPointUsageBySaleItem
            {
                SaleItemId = null,
                Point = pointByItemForOthers.Point,
                PremiumPoint = pointByItemForOthers.PremiumPoint,
                Mileage = pointByItemForOthers.Mileage,
                Quantity = pointByItemForOthers.Quantity
            };
            foreach (var oi in orderItemsForOthers)
                oi.ClosingPointUsageBySaleItem = others;
            result.Add(others);
        }

        return result;
    }

    /// <summary>
    /// Adds to a sale item's running totals, creating the tuple and the order-item set the first
    /// time that id is seen. The HashSet links a line only once, but totals are added on every
    /// call.
    /// </summary>
    private static void AddPointUsageToBucket(
        IDictionary<int, (decimal Point, decimal PremiumPoint, int Mileage, int Quantity)> bucket,
        IDictionary<int, HashSet<OrderItem>> orderItemsBySaleItemId,
        int saleItemId,
        decimal point,
        decimal premiumPoint,
        int mileage,
        int quantity,
        OrderItem sourceOrderItem)
    {
        if (bucket.TryGetValue(saleItemId, out var existing))
            bucket[saleItemId] = (existing.Point + point, existing.PremiumPoint + premiumPoint, existing.Mileage + mileage, existing.Quantity + quantity);
        else
            bucket[saleItemId] = (point, premiumPoint, mileage, quantity);
        if (!orderItemsBySaleItemId.TryGetValue(saleItemId, out var set))
        {
            set = new HashSet<OrderItem>();
            orderItemsBySaleItemId[saleItemId] = set;
        }
        set.Add(sourceOrderItem);
    }

    /// <summary>
    /// Catch-all counterpart for a real line: adds its points and quantity and records the line for
    /// linking.
    /// </summary>
    private static void AddPointUsageToBucketForOthers(
        ref (decimal Point, decimal PremiumPoint, int Mileage, int Quantity) bucket,
        HashSet<OrderItem> orderItemsForOthers,
        decimal point,
        decimal premiumPoint,
        int mileage,
        int quantity,
        OrderItem sourceOrderItem)
    {
        bucket = (bucket.Point + point, bucket.PremiumPoint + premiumPoint, bucket.Mileage + mileage, bucket.Quantity + quantity);
        orderItemsForOthers.Add(sourceOrderItem);
    }

    /// <summary>
    /// Catch-all overload for order-level points with no line to attach; Quantity is left unchanged
    /// and nothing is linked.
    /// </summary>
    private static void AddPointUsageToBucketForOthers(
        ref (decimal Point, decimal PremiumPoint, int Mileage, int Quantity) bucket,
        decimal point,
        decimal premiumPoint,
        int mileage)
    {
        bucket = (bucket.Point + point, bucket.PremiumPoint + premiumPoint, bucket.Mileage + mileage, bucket.Quantity);
    }

    /// <summary>
    /// 注文単位の値を明細金額比で按分する。lineAmountSum（その注文の正の明細金額の合計。値引きなど負の明細は 0 とする）で按分し、最終明細は差分で端数を吸収。
    /// </summary>
    private static decimal AllocateByAmountRatioWithLastAdjustment(
        decimal totalToAllocate,
        decimal lineAmountSum,
        decimal amountBeforeLine,
        decimal amountUntilLineEnd)
    {
        // A line clamped to amount 0 has an empty range and gets 0.
        if (lineAmountSum <= 0 || totalToAllocate == 0 || amountUntilLineEnd <= amountBeforeLine)
            return 0m;

        // Rounding cumulative totals and taking the difference makes the shares add up exactly to
        // the rounded total. Example: 100 points over amounts 1, 1, 1 gives cumulative 33.33,
        // 66.67, 100.00, so the shares are 33.33, 33.34, 33.33. With amounts 1000, 500, -300 and
        // 150 points, the shares are 100.00, 50.00, 0.
        var allocatedUntilEnd = Math.Round(totalToAllocate * amountUntilLineEnd / lineAmountSum, 2, MidpointRounding.AwayFromZero);
        var allocatedUntilStart = Math.Round(totalToAllocate * amountBeforeLine / lineAmountSum, 2, MidpointRounding.AwayFromZero);
        return allocatedUntilEnd - allocatedUntilStart;
    }
}
