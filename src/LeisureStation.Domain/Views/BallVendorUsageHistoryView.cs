/*
 * One sale record from a ball vendor. Only Id and BallVendorId are required; the card, ball count,
 * amounts and time may all be null.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// ボール販売機での1回の販売記録
/// </summary>
public class BallVendorUsageHistoryView
{
    public int Id { get; set; }
    public int BallVendorId { get; set; }
    /// <summary>
    /// Being nullable, this allows a sale that is tied to no card.
    /// </summary>
    public int? IcCardId { get; set; }
    public int? UsageBallCount { get; set; }
    public decimal? UsageAmount { get; set; }
    public decimal? EntranceFee { get; set; }
    public DateTime? UsedAt { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
