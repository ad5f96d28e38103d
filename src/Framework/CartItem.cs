/*
 * One cart line holding a sale item's id, name, decimal unit price, quantity, and integer ball,
 * time, coupon and tax values.
 */
namespace Net.Obmeno.LeisureStation.Domain.Framework;

public class CartItem
{
    public int SaleItemId { get; set; }

    public string? SaleItemName { get; set; }

    public decimal Price { get; set; }

    public int BallValue { get; set; }

    public int TimeValue { get; set; }

    public int CouponValue { get; set; }

    public int Tax { get; set; }

    public int Quantity { get; set; }
}
