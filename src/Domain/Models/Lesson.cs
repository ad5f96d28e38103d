/*
 * Entity for a lesson type, giving a lesson count, a cost per lesson, a duration in minutes, a
 * main instructor, an optional sub-instructor and an optional membership category. TotalCost has
 * no setter and is recomputed on every read as CostPerLesson times NumberOfLessons; for example, 5
 * lessons at 3000 give 15000. IsDeleted is a nullable flag that starts as false. The schedules and
 * every navigation are left out of JSON.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>レッスン種別</summary>
public class Lesson : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>レッスン名</summary>
    [StringLength(100)]
    public required string Name { get; set; }

    /// <summary>レッスン回数</summary>
    public int NumberOfLessons { get; set; }

    /// <summary>1回あたりの金額</summary>
    [Precision(18, 2)]
    public decimal CostPerLesson { get; set; }

    /// <summary>合計金額</summary>
    public decimal TotalCost => CostPerLesson * NumberOfLessons;

    /// <summary>講師ID</summary>
    public int InstructorId { get; set; }

    /// <summary>
    /// Required main instructor, bound to InstructorId. null! only quiets nullable warnings until
    /// the reference is loaded.
    /// </summary>
    [ForeignKey("InstructorId")]
    [JsonIgnore]
    public virtual Instructor Instructor { get; set; } = null!;

    /// <summary>準講師ID</summary>
    public int? SubInstructorId { get; set; }

    /// <summary>
    /// Both navigations point at Instructor, so each ForeignKey attribute ties a navigation to its
    /// own key column. The nullable key makes the sub-instructor optional.
    /// </summary>
    [ForeignKey("SubInstructorId")]
    [JsonIgnore]
    public virtual Instructor? SubInstructor { get; set; }

    /// <summary>レッスン所要時間（分）</summary>
    public int LessonDuration { get; set; }

    /// <summary>会員カテゴリID</summary>
    [ForeignKey("MembershipCategory")]
    public int? MembershipCategoryId { get; set; }

    /// <summary>
    /// Optional category, since MembershipCategoryId is nullable. It is also kept out of JSON.
    /// </summary>
    [JsonIgnore]
    public virtual MembershipCategory? MembershipCategory { get; set; }

    /// <summary>説明</summary>
    [StringLength(255)]
    public string? Description { get; set; }

    /// <summary>削除フラグ</summary>
    public bool? IsDeleted { get; set; } = false;

    /// <summary>レッスン日程</summary>
    [JsonIgnore]
    public virtual ICollection<LessonSchedule> LessonSchedules { get; set; } = [];
}
