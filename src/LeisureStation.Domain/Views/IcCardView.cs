/*
 * An IC card with a serial number, an issue date and an optional expiry date, a validity flag, an
 * issue count, and an optional owning member with that member optionally loaded.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// ICカード
/// </summary>
public class IcCardView
{
    public int Id { get; set; }
    public string SerialNumber { get; set; } = string.Empty;
    public DateTime IssuedOn { get; set; }
    public DateTime? ExpiryOn { get; set; }
    public bool IsValid { get; set; }
    public int CardIssuedCount { get; set; }
    public int? MemberId { get; set; }
    public MemberView? Member { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
