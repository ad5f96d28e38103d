/*
 * A note written by an instructor, optionally tied to a lesson schedule and a member. Among its
 * links, only InstructorId is required.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// レッスンノート
/// </summary>
public class LessonNoteView
{
    public int Id { get; set; }
    public int? LessonScheduleId { get; set; }
    public int? MemberId { get; set; }
    public MemberView? Member { get; set; }
    public int InstructorId { get; set; }
    public string? Content { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
