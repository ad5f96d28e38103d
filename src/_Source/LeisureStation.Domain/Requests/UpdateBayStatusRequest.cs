using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 打席状態変更リクエスト
/// </summary>
public class UpdateBayStatusRequest
{
    /// <summary>
    /// 遷移先ステータス
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "Status")]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Required")]
    public BayStatusType Status { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "MemberId")]
    [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Invalid")]
    public int? MemberId { get; set; }

    /// <summary>
    /// 予約開始日時
    /// </summary>
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>
    /// 予約終了日時
    /// </summary>
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>
    /// 利用開始日時
    /// </summary>
    public DateTime? StartAt { get; set; }

    /// <summary>
    /// 利用終了日時
    /// </summary>
    public DateTime? EndAt { get; set; }

    /// <summary>
    /// 使用強制終了時間（分）
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "UsageSetMinute")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int? UsageSetMinute { get; set; }

    /// <summary>
    /// 打席ランク商品種別
    /// </summary>
    public BayRankProductType? ProductType { get; set; }

    /// <summary>
    /// ボール予約数
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int? BallBooking { get; set; }

    /// <summary>
    /// 使用ボール数（発射数）
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int? BallLaunched { get; set; }

    /// <summary>
    /// ビジター利用フラグ
    /// </summary>
    public bool IsVisitor { get; set; }

    /// <summary>
    /// レジ端末ID
    /// </summary>
    public int? CashTerminalId { get; set; }
}
