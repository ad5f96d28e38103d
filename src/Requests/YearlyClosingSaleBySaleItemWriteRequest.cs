/*
 * Turns one per-sale-item line of a yearly closing update into a new YearlyClosingSaleBySaleItem
 * entity, normalizing the id and defaulting missing amounts on the way.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 年次締め更新時の「売上商品別」明細要求。SaleItemId が null / 0 ならスナップショット行。
/// </summary>
public class YearlyClosingSaleBySaleItemWriteRequest
{
    public int? SaleItemId { get; set; }
    public int Quantity { get; set; }
    public decimal? Amount { get; set; }
    public decimal? TaxAmount { get; set; }
    public decimal? CreditCardAmount { get; set; }
    public decimal? OnAccountAmount { get; set; }

    /// <summary>
    /// A SaleItemId that is null or not positive becomes null, so 0 or -3 map to null and 7 stays
    /// 7. Each null amount becomes 0, while Quantity is copied as is.
    /// </summary>
    public YearlyClosingSaleBySaleItem ToEntity()
    {
        return new YearlyClosingSaleBySaleItem()
        {
            SaleItemId = SaleItemId.HasValue && SaleItemId.Value > 0 ? SaleItemId : null,
            Quantity = Quantity,
            Amount = Amount ?? 0,
            TaxAmount = TaxAmount ?? 0,
            CreditCardAmount = CreditCardAmount ?? 0,
            OnAccountAmount = OnAccountAmount ?? 0
        };
    }
}
