/*
 * Maps a lesson note to a database row that always names an instructor and may point at a lesson
 * schedule and a member. Each link is a foreign-key id paired with a navigation that is kept out
 * of JSON.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// レッスンノートのDBエンティティ
/// </summary>
public class LessonNote : Auditable
{
    /// <summary>
    /// 主キー
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 紐づくレッスンのスケジュールのID
    /// </summary>
    public int? LessonScheduleId { get; set; }

    /// <summary>
    /// LessonScheduleId is nullable, so a note can exist without a schedule. JsonIgnore leaves only
    /// the id in serialized output.
    /// </summary>
    [ForeignKey(nameof(LessonScheduleId))]
    [JsonIgnore]
    public virtual LessonSchedule? LessonSchedule { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    public int? MemberId { get; set; }

    /// <summary>
    /// MemberId is nullable as well, so a note need not belong to a member.
    /// </summary>
    [ForeignKey(nameof(MemberId))]
    [JsonIgnore]
    public virtual Member? Member { get; set; }

    /// <summary>
    /// インストラクターID
    /// </summary>
    public int InstructorId { get; set; }

    /// <summary>
    /// InstructorId is a non-nullable int, so EF Core treats this link as required even though the
    /// navigation is null until loaded.
    /// </summary>
    [ForeignKey(nameof(InstructorId))]
    [JsonIgnore]
    public virtual Instructor? Instructor { get; set; }

    /// <summary>
    /// レッスンノートの内容
    /// </summary>
    [StringLength(255)]
    public string? Content { get; set; } = null;
}
