using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打球機使用履歴
/// </summary>
public class BallVendorUsageHistory : Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 打球機ID
    /// </summary>
    [ForeignKey("BallVendor")]
    public int BallVendorId { get; set; }

    /// <summary>
    /// 打球機
    /// </summary>
    public virtual BallVendor BallVendor { get; set; }

    /// <summary>
    /// ICカードID
    /// </summary>
    [ForeignKey("IcCard")]
    public int? IcCardId { get; set; }

    /// <summary>
    /// ICカード
    /// </summary>
    public virtual IcCard IcCard { get; set; }

    /// <summary>
    /// 使ったボール数（今回分）
    /// </summary>
    public int? UsageBallCount { get; set; }

    /// <summary>
    /// 使った金額（今回分）
    /// </summary>
    [Precision(18, 2)]
    public decimal? UsageAmount { get; set; }

    /// <summary>
    /// 入場料（あれば）
    /// </summary>
    [Precision(18, 2)]
    public decimal? EntranceFee { get; set; }

    /// <summary>
    /// 使用日時
    /// </summary>
    public DateTime? UsedAt { get; set; }
}
