/*
 * A named floor, optionally in a facility. DisplayOrder is an integer key for sorting floors.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// フロア
/// </summary>
public class FloorView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int DisplayOrder { get; set; }
    public int? FacilityId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
