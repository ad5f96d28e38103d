/*
 * Opening and sales hours for one weekday, stored as TimeSpan offsets from midnight and optionally
 * scoped to a facility. Sales start and end are held apart from open and close.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 営業時間
/// </summary>
public class BusinessHourView
{
    public int Id { get; set; }
    public DayOfWeek DayOfWeek { get; set; }
    public TimeSpan OpenTime { get; set; }
    public TimeSpan CloseTime { get; set; }
    public TimeSpan SalesStartTime { get; set; }
    public TimeSpan SalesEndTime { get; set; }
    public int? FacilityId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
