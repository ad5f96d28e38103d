/*
 * Data holder for a ball vendor: an id, a name defaulting to empty, and an optional address.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// ボール販売機
/// </summary>
public class BallVendorView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Address { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
