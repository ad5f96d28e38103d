/*
 * Maps one sale item's quantity and amounts (total, tax, credit card, on account) onto a
 * ClosingSaleBySaleItem entity.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class ClosingSaleBySaleItemWriteRequest
{
    public int? SaleItemId { get; set; }
    public int Quantity { get; set; }
    public decimal Amount { get; set; }
    public decimal TaxAmount { get; set; }
    public decimal CreditCardAmount { get; set; }
    public decimal OnAccountAmount { get; set; }

    /// <summary>
    /// SaleItemId values above zero pass through unchanged; null, 0 and -3 all become null.
    /// </summary>
    public ClosingSaleBySaleItem ToEntity() => new()
    {
        SaleItemId = SaleItemId is > 0 ? SaleItemId : null,
        Quantity = Quantity,
        Amount = Amount,
        TaxAmount = TaxAmount,
        CreditCardAmount = CreditCardAmount,
        OnAccountAmount = OnAccountAmount
    };
}
