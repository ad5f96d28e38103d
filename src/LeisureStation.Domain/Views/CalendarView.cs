/*
 * One calendar day with a day type, an optional title and description, and optional open and close
 * times.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// カレンダー
/// </summary>
public class CalendarView
{
    public int Id { get; set; }
    public DateTime Date { get; set; }
    public DayType DayType { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public TimeSpan? OpenTime { get; set; }
    public TimeSpan? CloseTime { get; set; }
    /// <summary>
    /// RecurringMonth and RecurringDay hold a month and day number. Both are nullable, and nothing
    /// here checks them against Date or IsRecurring.
    /// </summary>
    public bool IsRecurring { get; set; }
    public int? RecurringMonth { get; set; }
    public int? RecurringDay { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
