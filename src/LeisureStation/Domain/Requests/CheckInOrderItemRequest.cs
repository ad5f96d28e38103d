/*
 * Describes one order line at check-out: sale item, its name, price, tax and quantity.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class CheckInOrderItemRequest
{
    [Required]
    public int SaleItemId { get; set; }
    public string? SaleItemName { get; set; }
    public decimal Price { get; set; }
    public decimal Tax { get; set; }
    public int Quantity { get; set; }
}
