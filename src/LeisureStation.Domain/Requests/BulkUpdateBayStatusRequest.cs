using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 打席ステータスの一括更新リクエスト。
/// </summary>
public class BulkUpdateBayStatusRequest
{
    /// <summary>
    /// 更新対象の打席 ID リスト。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.BayIds),
        ResourceType = typeof(FieldNames)
    )]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [MinLength(1, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.MinLength_AtLeast))]
    public IEnumerable<int> BayIds { get; set; } = null!;

    /// <summary>
    /// 更新後のステータス。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.Status),
        ResourceType = typeof(FieldNames)
    )]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    public BayStatusType Status { get; set; }

    /// <summary>
    /// 会員 ID。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.MemberId),
        ResourceType = typeof(FieldNames)
    )]
    [Range(
        1, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Invalid)
    )]
    public int? MemberId { get; set; }

    /// <summary>
    /// 予約入打開始日時。
    /// </summary>
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>
    /// 予約入打終了日時。
    /// </summary>
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>
    /// 入打時の実際の入打開始日時。
    /// </summary>
    public DateTime? StartAt { get; set; }

    /// <summary>
    /// 入打時の実際の入打終了日時。
    /// </summary>
    public DateTime? EndAt { get; set; }

    /// <summary>
    /// 打席の稼働時間（分）。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.UsageSetMinute),
        ResourceType = typeof(FieldNames)
    )]
    [Range(
        0, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Min)
    )]
    public int? UsageSetMinute { get; set; }

    /// <summary>
    /// 購入商品の種別。
    /// </summary>
    public BayRankProductType? ProductType { get; set; }

    /// <summary>
    /// 購入したボール数。
    /// </summary>
    [Range(
        0, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Min)
    )]
    public int? BallBooking { get; set; }

    /// <summary>
    /// BOX投入済みボール数。
    /// </summary>
    [Range(
        0, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Min)
    )]
    public int? BallLaunched { get; set; }

    /// <summary>
    /// 会員以外の入場者か。
    /// </summary>
    public bool IsVisitor { get; set; }

    /// <summary>
    /// 現金卓 ID。
    /// </summary>
    public int? CashTerminalId { get; set; }
}
