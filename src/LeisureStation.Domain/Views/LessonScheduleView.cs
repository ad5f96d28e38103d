/*
 * One scheduled lesson slot with start and end times and a course status, linked to its lesson
 * through LessonId.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 生徒単位のレッスンスケジュール
/// </summary>
public class LessonScheduleView
{
    public int Id { get; set; }
    public int LessonId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public CourseStatusType Status { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
