/*
 * Turns one order-creation line into an OrderItem by one of three paths. A line without a product
 * reference is hand-entered. A product line carrying its own unit price, line tax and line total
 * keeps those figures. Any other product line is priced from the product master through
 * OrderItem.CreateFromSaleItem. The caller passes the SaleItem already loaded for SaleItemId; the
 * hand-entered path ignores it. Invalid input throws instead of returning a partial item.
 */
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    ///     注文作成時の明細（ドメインの OrderItem + 課金打席の BayId / BayUsageId に相当）
    /// </summary>
    public class OrderCreateItemRequest
    {
        /// <summary>
        ///     どの商品を買ったか。0 や null の場合は、明細単位で直接名前、数量、価格、税を指定することができる。
        /// </summary>
        public int? SaleItemId { get; set; }

        /// <summary>追加時の数量。明細の行数ではない</summary>
        [Range(0, int.MaxValue)]
        public int Quantity { get; set; }

        /// <summary>課金打席ある場合は打席ID</summary>
        public int? BayId { get; set; }

        /// <summary>課金打席ある場合は打席利用ID。利用情報はなく団体受付の場合はnull。</summary>
        public int? BayUsageId { get; set; }

        /// <summary>
        /// POS で修正した単価（明細単位）。<see cref="SaleItemId"/> が空や 0 の場合は、明細単位で直接名前、数量、価格、税を指定することができる。
        /// </summary>
        public decimal? UnitPrice { get; set; }

        /// <summary>POS の行消費税額</summary>
        public decimal? LineTaxAmount { get; set; }

        /// <summary>POS の行小計（省略時は UnitPrice × Quantity + LineTaxAmount）</summary>
        public decimal? LineAmount { get; set; }

        /// <summary>
        /// Name of a hand-entered line, where it is required; on explicitly priced product lines an
        /// empty value falls back to the master's name.
        /// </summary>
        public string? SaleItemName { get; set; }

        /// <summary>
        /// Null becomes 0 on hand-entered lines; on explicitly priced product lines null or 0 falls
        /// back to saleItem.Tax, then to 0.
        /// </summary>
        public decimal? SaleItemTax { get; set; }

        /// <summary>
        ///     単価・行消費税・行小計をそろえて明示しているか。このときは票記録を作らず<see cref="OrderItem"/>のみ。
        /// </summary>
        public bool HasExplicitLinePricing =>
            UnitPrice.HasValue && LineTaxAmount.HasValue && LineAmount.HasValue;

        /// <summary>
        /// <see cref="SaleItemId"/> が空や 0 の場合は、明細単位で直接名前、数量、価格、税を指定することができる。
        /// なお、プロパティで単価、税、小計が指定されていない場合は、<see cref="SaleItemId"/>から商品マスタを参照して価格を決める。
        /// </summary>
        public OrderItem ToOrderItem(SaleItem? saleItem)
        {
            // Null and 0 both mean "no product", and the saleItem argument is not looked at on
            // this path.
            if (SaleItemId == null || SaleItemId == 0)
            {
                // Name, unit price and line tax are all required here; LineAmount alone may be
                // omitted.
                if (string.IsNullOrWhiteSpace(SaleItemName))
                    throw new InvalidOperationException("手入力明細には SaleItemName が必須です。");
                if (UnitPrice is null)
                    throw new InvalidOperationException("手入力明細には UnitPrice が必須です。");
                if (LineTaxAmount is null)
                    throw new InvalidOperationException("手入力明細には LineTaxAmount が必須です。");
                // A zero or negative quantity is raised to 1. For example, Quantity 0, UnitPrice
                // 500 and LineTaxAmount 50 with no LineAmount gives qty 1 and Amount 500 × 1 + 50
                // = 550.
                var qty = Quantity > 0 ? Quantity : 1;
                // A supplied LineAmount is taken as is and not compared with price × quantity +
                // tax.
                return new OrderItem
                {
                    SaleItemId = null,
                    SaleItemName = SaleItemName,
                    SaleItemTax = SaleItemTax ?? 0m,
                    Quantity = qty,
                    Price = UnitPrice.Value,
                    TaxAmount = LineTaxAmount.Value,
                    Amount = LineAmount ?? UnitPrice.Value * qty + LineTaxAmount.Value,
                    BayId = BayId,
                    BayUsageId = BayUsageId
                };
            }

            // From here SaleItemId holds a nonzero id, so the master item must be present.
            ArgumentNullException.ThrowIfNull(saleItem);
            // Catches a lookup for the wrong product. A request for id 12 paired with master item
            // 13 throws ArgumentException.
            if (saleItem.Id != SaleItemId.Value)
                throw new ArgumentException(
                    $"商品マスタの ID ({saleItem.Id}) がリクエストの {nameof(SaleItemId)} ({SaleItemId}) と一致しません。",
                    nameof(saleItem));

            // Only when all three figures are present; if any one is missing, the partial figures
            // are ignored and master pricing is used. Quantity is copied without the zero-to-one
            // rule.
            if (HasExplicitLinePricing)
                return new OrderItem
                {
                    SaleItemId = SaleItemId.Value,
                    SaleItemName = string.IsNullOrEmpty(SaleItemName) ? saleItem.Name : SaleItemName,
                    SaleItemTax = SaleItemTax is { } itemTax && itemTax != 0 ? itemTax : saleItem.Tax ?? 0,
                    Quantity = Quantity,
                    Price = UnitPrice!.Value,
                    TaxAmount = LineTaxAmount!.Value,
                    Amount = LineAmount!.Value,
                    BayId = BayId,
                    BayUsageId = BayUsageId
                };

            // Only the master-priced path rejects negative quantities; 0 still passes.
            if (Quantity < 0)
                throw new InvalidOperationException(
                    $"商品ID {SaleItemId.Value} の数量は0以上で指定してください（マスタ価格で明細を組み立てる場合）。");

            // Price and tax come from the master item through OrderItem's own factory, together
            // with the bay link.
            return OrderItem.CreateFromSaleItem(saleItem, Quantity, BayId, BayUsageId);
        }
    }
}
