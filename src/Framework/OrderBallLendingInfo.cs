/*
 * Records whether an order contains a ball lending sale item, along with a nullable order id, item
 * id and price.
 */
namespace Net.Obmeno.LeisureStation.Domain.Framework;

public class OrderBallLendingInfo
{
    public int? OrderId { get; set; }

    public bool ContainsBallLendingSaleItem { get; set; }

    public int? OrderItemId { get; set; }
    public decimal? BallLendingSaleItemPrice { get; set; }
}
