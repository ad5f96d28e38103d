using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席操作履歴
/// </summary>
public class BayOperationHistory : Auditable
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
    public int BayId { get; set; }

    /// <summary>
    /// 打席
    /// </summary>
    [JsonIgnore]
    public virtual Bay Bay { get; set; }

    /// <summary>
    /// 打席利用記録ID（精算履歴でスナップショットを取った場合のみ値が入る）
    /// </summary>
    public int? BayUsageId { get; set; }

    /// <summary>
    /// 打席利用記録
    /// </summary>
    [ForeignKey("BayUsageId")]
    public virtual BayUsage? BayUsage { get; set; }

    /// <summary>
    /// 実行日時
    /// </summary>
    public DateTime ExecutedAt { get; set; }

    /// <summary>
    /// 打席操作区分
    /// </summary>
    public BayOperationType OperationType { get; set; }

    /// <summary>
    /// 実施スタッフID
    /// </summary>
    public int? StaffId { get; set; }

    /// <summary>
    /// 実施スタッフ
    /// </summary>
    [ForeignKey("StaffId")]
    public virtual Staff? Staff { get; set; }

    /// <summary>
    /// 備考
    /// </summary>
    public string? Note { get; set; }
}
