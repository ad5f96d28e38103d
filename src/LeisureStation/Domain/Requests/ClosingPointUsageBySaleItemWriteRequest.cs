/*
 * Maps one sale item's point, premium point, mileage and quantity usage onto a
 * ClosingPointUsageBySaleItem entity.
 */
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class ClosingPointUsageBySaleItemWriteRequest
{
    public int? SaleItemId { get; set; }

    /// <summary>
    /// In JSON these two are named pointUsage and premiumPointUsage, not Point and PremiumPoint.
    /// </summary>
    [JsonPropertyName("pointUsage")]
    public decimal Point { get; set; }

    [JsonPropertyName("premiumPointUsage")]
    public decimal PremiumPoint { get; set; }

    public int Mileage { get; set; }
    public int Quantity { get; set; }

    /// <summary>
    /// A SaleItemId that is null, zero or negative becomes null; for example 0 maps to null while 5
    /// stays 5.
    /// </summary>
    public ClosingPointUsageBySaleItem ToEntity() => new()
    {
        SaleItemId = SaleItemId is > 0 ? SaleItemId : null,
        Point = Point,
        PremiumPoint = PremiumPoint,
        Mileage = Mileage,
        Quantity = Quantity
    };
}
