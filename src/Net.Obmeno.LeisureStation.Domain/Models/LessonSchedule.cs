/*
 * Stores one dated occurrence of a lesson, with start and end times and a status, and owns the
 * notes written for it. The note side holds the foreign key back to this row.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 指定したレッスンのスケジュールのDBエンティティ
/// </summary>
public class LessonSchedule : Auditable
{
    /// <summary>
    /// 主キー
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }


    /// <summary>
    /// 紐づくレッスンのID
    /// </summary>
    public int LessonId { get; set; }

    /// <summary>
    /// LessonId is non-nullable, so every schedule must belong to a lesson. The null! initializer
    /// only silences the nullable warning until EF Core fills the navigation.
    /// </summary>
    [ForeignKey(nameof(LessonId))]
    [JsonIgnore]
    public virtual Lesson Lesson { get; set; } = null!;

    /// <summary>
    /// Starts as an empty list so notes can be added without a null check. It pairs with
    /// LessonNote.LessonSchedule, and both sides are skipped by JSON.
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<LessonNote> LessonNotes { get; set; } = new List<LessonNote>();

    /// <summary>
    /// スケジュール開始時間
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    /// スケジュール終了時間
    /// </summary>
    public DateTime EndDate { get; set; }

    /// <summary>
    /// スケジュールの状態
    /// </summary>
    public CourseStatusType Status {  get; set; }

}
