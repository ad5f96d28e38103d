/*
 * A lesson plan: number of lessons, name, per-lesson and total cost, a main and an optional sub
 * instructor, a duration and a description.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// レッスン情報
/// </summary>
public class LessonView
{
    public int Id { get; set; }
    public int NumberOfLessons { get; set; }
    public string Name { get; set; } = string.Empty;
    public decimal CostPerLesson { get; set; }
    /// <summary>
    /// TotalCost is a stored value; nothing here derives it from CostPerLesson and NumberOfLessons.
    /// </summary>
    public decimal TotalCost { get; set; }
    public int InstructorId { get; set; }
    public int? SubInstructorId { get; set; }
    public int LessonDuration { get; set; }
    /// <summary>
    /// Nullable, so null is a third state beside true and false.
    /// </summary>
    public bool? IsDeleted { get; set; }
    public string? Description { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
