/*
 * Report row for a rental item's sales, holding price, quantity, amount before and after tax, cash
 * and credit portions, and Tax and TotalTax figures.
 */
namespace Net.Obmeno.LeisureStation.Domain.Framework.Reports;

public class SoldRentalItem
{
    public int Id { get; set; }

    /// <summary>
    /// Because Name is required, every object initializer must set it, and the same applies to
    /// Code.
    /// </summary>
    public required string Name { get; set; }

    public decimal Price { get; set; }

    public int Quantity { get; set; }

    public decimal Amount { get; set; }

    public decimal AmountAfterTax { get; set; }

    public decimal AmountPaidByCash { get; set; }

    public decimal AmountPaidByCredit { get; set; }

    public decimal Tax { get; set; }

    public decimal TotalTax { get; set; }

    public required string Code { get; set; }
}
