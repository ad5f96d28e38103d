/*
 * Memo and goal text attached to one lesson session through LessonSessionId. Either text may be
 * null.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// レッスンチャート
/// </summary>
public class LessonChartView
{
    public int Id { get; set; }
    public int LessonSessionId { get; set; }
    public string? Memo { get; set; }
    public string? Goal { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
