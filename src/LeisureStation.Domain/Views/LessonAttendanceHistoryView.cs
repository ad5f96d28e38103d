/*
 * One attendance entry that links a member and an enrollment to an attendance date and to start
 * and end times. The member object may optionally be loaded.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 講師出欠情報（同時指導時）
/// </summary>
public class LessonAttendanceHistoryView
{
    public int Id { get; set; }
    public int MemberId { get; set; }
    public MemberView? Member { get; set; }
    public int EnrollmentId { get; set; }
    public DateTime AttendanceDate { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
