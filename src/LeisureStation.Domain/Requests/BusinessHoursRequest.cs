using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 営業時間一括作成リクエスト。
/// </summary>
public class BusinessHoursRequest
{
    /// <summary>
    /// 開始日。
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Display(Name = nameof(FieldNames.StartDate), ResourceType = typeof(FieldNames))]
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 終了日。
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Display(Name = nameof(FieldNames.EndDate), ResourceType = typeof(FieldNames))]
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// 開店時間。
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Display(Name = nameof(FieldNames.OpenTime), ResourceType = typeof(FieldNames))]
    public TimeSpan? OpenTime { get; set; }

    /// <summary>
    /// 閉店時間。
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Display(Name = nameof(FieldNames.CloseTime), ResourceType = typeof(FieldNames))]
    public TimeSpan? CloseTime { get; set; }

    /// <summary>
    /// 登録対象から除外する曜日（未指定なら全曜日を対象）。
    /// </summary>
    public DayOfWeek[] ExcludeDays { get; set; } = Array.Empty<DayOfWeek>();
}
