/*
 * Records one use of a bay: who used it, its status and type, booked and launched minutes and
 * balls, scheduled and actual times, and overtime. Bay and Member are optional loaded objects kept
 * beside their ids. Three static methods turn the status, type and product-type enums into
 * Japanese display labels, falling back to the enum's own name for values they don't list.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席利用情報
/// </summary>
public class BayUsageView
{
    public int Id { get; set; }
    public int BayId { get; set; }
    public BayView? Bay { get; set; }
    public int? MemberId { get; set; }
    public MemberView? Member { get; set; }
    public BayUsageStatus Status { get; set; }
    public BayUsageType Type { get; set; }
    public BayRankProductType? ProductType { get; set; }
    /// <summary>
    /// MinuteBooking and BallBooking sit beside MinuteLaunched and BallLaunched, and all four are
    /// nullable, so a missing count stays distinct from zero.
    /// </summary>
    public int? MinuteBooking { get; set; }
    public int? BallBooking { get; set; }
    public int? MinuteLaunched { get; set; }
    public int? BallLaunched { get; set; }
    public DateTime? ScheduledStartAt { get; set; }
    public DateTime? ScheduledEndAt { get; set; }
    public DateTime? UsageStart { get; set; }
    public DateTime? UsageEnd { get; set; }
    public int? OvertimeMinutes { get; set; }
    public bool IsVisitor { get; set; }
    public bool HasSeatChange { get; set; }
    public string? Note { get; set; }
    public int? OrderId { get; set; }
    public string? IcCardNumber { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Maps each listed status to its Japanese label. Any other value, such as one added to the
    /// enum later, falls through to its ToString name, so this method never returns null.
    /// </summary>
    public static string GetStatusLabel(BayUsageStatus status) => status switch
    {
        BayUsageStatus.Reserved => "予約",
        BayUsageStatus.PaymentPending => "入金待ち",
        BayUsageStatus.CheckInPending => "チェックイン待ち",
        BayUsageStatus.InUse => "利用中",
        BayUsageStatus.Completed => "利用終了",
        BayUsageStatus.Prohibited => "利用禁止",
        _ => status.ToString(),
    };

    /// <summary>
    /// Follows the same pattern for usage types. Check-in, check-out and extend each come in
    /// training, school and maintenance variants, and unlisted values fall back to ToString.
    /// </summary>
    public static string GetTypeLabel(BayUsageType type) => type switch
    {
        BayUsageType.CheckInTraining => "レッスンチェックイン",
        BayUsageType.CheckOutTraining => "レッスンチェックアウト",
        BayUsageType.CheckInSchool => "スクールチェックイン",
        BayUsageType.CheckOutSchool => "スクールチェックアウト",
        BayUsageType.CheckInMaintenance => "メンテナンスチェックイン",
        BayUsageType.CheckOutMaintenance => "メンテナンスチェックアウト",
        BayUsageType.ExtendTraining => "レッスン延長",
        BayUsageType.ExtendSchool => "スクール延長",
        BayUsageType.ExtendMaintenance => "メンテナンス延長",
        BayUsageType.Cancel => "キャンセル",
        BayUsageType.SeatChange => "席変更",
        BayUsageType.Reservation => "予約",
        BayUsageType.EndReservation => "予約解除",
        BayUsageType.Prohibited => "利用禁止",
        BayUsageType.EndProhibited => "利用禁止解除",
        _ => type.ToString(),
    };

    /// <summary>
    /// Takes a nullable product type. A null input matches no listed case and reaches the discard
    /// arm, where productType?.ToString() yields null, so a missing product type gives a null label
    /// rather than text.
    /// </summary>
    public static string? GetProductTypeLabel(BayRankProductType? productType) => productType switch
    {
        BayRankProductType.AdmissionFee => "入場料",
        BayRankProductType.TimeRental => "打席時間貸",
        BayRankProductType.BallRental => "ボール貸",
        _ => productType?.ToString(),
    };
}
