/*
 * Turns a register order request into an Order entity. ToOrder copies the header fields, falling
 * back to the default status and to the caller's date. With no lines it keeps the caller's Amount
 * and TaxAmount. Otherwise it builds OrderItem lines, looking up each referenced SaleItem in the
 * supplied dictionary. Totals are then either summed from those lines or left to
 * Order.CalculateAmount.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// レジ注文登録。明細を含む場合は <c>amount</c> / <c>taxAmount</c> は無視され、明細の合計で上書きされます。
/// 明細なしの場合のみ、呼び出し側が渡した <c>amount</c> / <c>taxAmount</c> を採用します。
/// </summary>
public class OrderCreateRequest
{
    /// <summary>明細なしの場合の合計金額。明細ありのときは無視されます。</summary>
    public decimal Amount { get; set; }

    /// <summary>明細なしの場合の合計税額。明細ありのときは無視されます。</summary>
    public decimal TaxAmount { get; set; }

    /// <summary>会員ポイント適用時のみ設定。匿名レジのときは null。</summary>
    public int? MemberId { get; set; }

    /// <summary>入力された条件コード（任意）。</summary>
    public string? RelationCode { get; set; }

    /// <summary>担当スタッフ ID。</summary>
    public int? StaffId { get; set; }

    /// <summary>担当スタッフ名。</summary>
    public string? StaffName { get; set; }

    /// <summary>IC カード番号。</summary>
    [StringLength(50)]
    public string? IcCardNumber { get; set; }

    public OrderStatus? Status { get; set; }

    public PaymentMethod? PaymentMethod { get; set; }

    public DateTime? OrderDate { get; set; }

    public DateTime? PaymentDate { get; set; }

    public string? Note { get; set; }

    /// <summary>発券機 ID。</summary>
    public int? CashTerminalId { get; set; }

    /// <summary>
    /// 付与マイレージ。受注の発行マイレージとして保存されます。
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// 明細付き注文用。明細がない場合は <see cref="OrderCreateRequest.Amount"/> / <see cref="OrderCreateRequest.TaxAmount"/> を使ってください。
    /// </summary>
    public List<OrderCreateItemRequest> Items { get; set; } = new();

    /// <summary>
    /// Passes no product lookup, so it throws ArgumentNullException as soon as any line has a
    /// positive SaleItemId.
    /// </summary>
    public Order ToOrder(DateTime defaultOrderDate) => ToOrder(defaultOrderDate, null);

    /// <summary>
    /// 受注を組み立てる。<paramref name="saleItemsById"/> は明細の商品IDから <see cref="SaleItem"/> を引くために使います。
    /// 商品IDを持つ明細がある場合は <c>null</c> にできません。
    /// </summary>
    public Order ToOrder(
        DateTime defaultOrderDate,
        IReadOnlyDictionary<int, SaleItem>? saleItemsById)
    {
        // Items can be set to null, and a null list is treated as empty so the order takes the
        // request's own totals.
        var itemRequests = Items ?? new List<OrderCreateItemRequest>();
        var order = new Order
        {
            MemberId = MemberId,
            RelationCode = RelationCode,
            StaffId = StaffId,
            StaffName = StaffName,
            IcCardNumber = IcCardNumber,
            Status = Status ?? default,
            PaymentMethod = PaymentMethod,
            OrderDate = OrderDate ?? defaultOrderDate,
            PaymentDate = PaymentDate,
            Note = Note,
            CashTerminalId = CashTerminalId,
            IssuedMileage = Mileage,
            IsDeleted = false,
        };
        // With no lines the totals are copied unchanged, e.g. Amount 1100 and TaxAmount 100 stay
        // 1100 and 100.
        if (itemRequests.Count == 0)
        {
            order.Amount = Amount;
            order.TaxAmount = TaxAmount;
            return order;
        }

        var lines = new List<OrderItem>(itemRequests.Count);
        foreach (var r in itemRequests)
        {
            SaleItem? sale = null;
            // A line whose SaleItemId is null, zero or negative skips the lookup and is built with
            // a null SaleItem.
            if (r.SaleItemId is int saleItemId && saleItemId > 0)
            {
                // The dictionary is only required once a line actually references a product, so
                // line-free or product-free orders may pass null.
                ArgumentNullException.ThrowIfNull(saleItemsById);
                if (!saleItemsById.TryGetValue(saleItemId, out sale))
                {
                    // An id missing from the dictionary aborts the whole order rather than
                    // dropping that line.
                    throw new InvalidOperationException($"商品ID {saleItemId} が存在しません。");
                }
            }

            lines.Add(r.ToOrderItem(sale));
        }

        order.OrderItems = lines;
        // 各明細の税込を信じ、受注の Amount / TaxAmount は行明細の合計
        if (itemRequests.All(i => (i.SaleItemId is null or 0) || i.HasExplicitLinePricing))
        {
            // Null line amounts count as 0, e.g. lines of 500 and 300 give Amount 800.
            order.Amount = lines.Sum(l => l.Amount ?? 0m);
            order.TaxAmount = lines.Sum(l => l.TaxAmount ?? 0m);
        }
        else
        {
            // Reached when at least one product-linked line has no explicit pricing.
            order.CalculateAmount();
        }

        return order;
    }
}
