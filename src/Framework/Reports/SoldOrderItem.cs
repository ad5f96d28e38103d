/*
 * Report row for one sold order line, holding unit price and quantity, nullable amount and tax,
 * the sale item's id, name and tax value, and the owning order id.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Framework.Reports;

public class SoldOrderItem
{
    public int Id { get; set; }

    public decimal Price { get; set; }

    public int Quantity { get; set; }

    public decimal? Amount { get; set; }

    public decimal? TaxAmount { get; set; }

    public int? SaleItemId { get; set; }

    public string? SaleItemName { get; set; }

    public decimal SaleItemTax { get; set; }

    public int OrderId { get; set; }

    /// <summary>
    /// Bay and priority are nullable, so a row can carry neither of them.
    /// </summary>
    public int? BayId { get; set; }

    public int? Priority { get; set; }
}
