/*
 * Records a lesson run: the lesson id and the time it was executed.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// レッスンセッション
/// </summary>
public class LessonSessionView
{
    public int Id { get; set; }
    public int LessonId { get; set; }
    public DateTime ExecutedAt { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
