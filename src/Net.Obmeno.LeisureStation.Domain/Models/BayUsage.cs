using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席利用記録
/// </summary>
public class BayUsage : Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }


    /// <summary>
    /// 打席ID
    /// </summary>
    [ForeignKey(nameof(BayId))]
    public int BayId { get; set; }

    /// <summary>
    /// 打席
    /// </summary>
    public virtual Bay Bay { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    public int? MemberId { get; set; }

    /// <summary>
    /// 会員
    /// </summary>
    public virtual Member? Member { get; set; }

    /// <summary>
    /// 会員ICカード番号
    /// </summary>
    [StringLength(50)]
    public string IcCardNumber { get; set; } = string.Empty;

    /// <summary>
    /// 利用リンクグループコード（UUID、同一セッションにまたがる利用記録グループ）
    /// 異打席間の利用リンク操作（打席変更・一時停止・再開）に使用
    /// </summary>
    public string? RelationCode { get; set; }

    /// <summary>
    /// 状態
    /// </summary>
    public BayUsageStatus Status { get; set; }

    /// <summary>
    /// 区分
    /// </summary>
    public BayUsageType Type { get; set; }

    /// <summary>
    /// 商品区分 (ConfigurationのBayRankProductType参照)
    /// </summary>
    public BayRankProductType? ProductType { get; set; }

    /// <summary>
    /// 予約時間（分）
    /// </summary>
    public int? MinuteBooking { get; set; }

    /// <summary>
    /// 予約数量（個数）
    /// </summary>
    public int? BallBooking { get; set; }

    /// <summary>
    /// 利用時間（分）
    /// </summary>
    public int? MinuteLaunched { get; set; }

    /// <summary>
    /// 利用数量（個数）
    /// </summary>
    public int? BallLaunched { get; set; }

    /// <summary>
    /// 利用開始予定
    /// </summary>
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>
    /// 利用終了予定
    /// </summary>
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>
    /// 利用開始時刻
    /// </summary>
    public DateTime? UsageStart { get; set; }

    /// <summary>
    /// 利用終了時刻
    /// </summary>
    public DateTime? UsageEnd { get; set; }

    /// <summary>
    /// 超過分数
    /// </summary>
    public int? OvertimeMinutes { get; set; }

    /// <summary>
    /// 訪問者打席
    /// </summary>
    public bool IsVisitor { get; set; }

    /// <summary>
    /// 位置変更の有無
    /// </summary>
    public bool HasSeatChange { get; set; }

    /// <summary>
    /// 備考
    /// </summary>
    [StringLength(1024)]
    public string? Note { get; set; }

    /// <summary>
    /// 注文ID
    /// </summary>
    public int? OrderId { get; set; }

    /// <summary>
    /// 注文
    /// </summary>
    [JsonIgnore]
    public virtual Order? Order { get; set; }

    /// <summary>
    /// 利用完了にマーク
    /// </summary>
    public void Complete(DateTime at)
    {
        // No status check is made, so a second call overwrites UsageEnd with the later time and
        // the status stays Completed. UsageStart is not read, so an end earlier than the start is
        // accepted. MinuteLaunched and OvertimeMinutes are not derived here and keep whatever
        // values were set before.
        UsageEnd = at;
        Status = BayUsageStatus.Completed;
    }
}
