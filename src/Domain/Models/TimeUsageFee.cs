using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 時間帯利用料
/// </summary>
public class TimeUsageFee : Auditable {
    /// <summary>
    /// 時間帯利用料ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 商品ID
    /// </summary>
    [ForeignKey(nameof(SaleItemId))]
    public int SaleItemId { get; set; }

    /// <summary>
    /// 商品
    /// </summary>
    public virtual SaleItem? SaleItem { get; set; }

    /// <summary>
    /// 会員区分ID
    /// </summary>
    [ForeignKey(nameof(MembershipCategoryId))]
    public int MembershipCategoryId { get; set; }

    /// <summary>
    /// 会員区分
    /// </summary>
    public virtual MembershipCategory? MembershipCategory { get; set; }

    /// <summary>
    /// 利用時間帯ID
    /// </summary>
    [ForeignKey(nameof(UsagePeriodId))]
    public int UsagePeriodId { get; set; }

    /// <summary>
    /// 利用時間帯
    /// </summary>
    public virtual UsagePeriod? UsagePeriod { get; set; }

    /// <summary>
    /// 料金1(1回目の延長)
    /// </summary>
    [Precision(18, 2)]
    public decimal Price1 { get; set; }

    /// <summary>
    /// 料金2(2回目の延長)
    /// </summary>
    [Precision(18, 2)]
    public decimal Price2 { get; set; }

    /// <summary>
    /// 料金3(席移動1回目)
    /// </summary>
    [Precision(18, 2)]
    public decimal Price3 { get; set; }

    /// <summary>
    /// 料金4(席移動2回目)
    /// </summary>
    [Precision(18, 2)]
    public decimal Price4 { get; set; }

    /// <summary>
    /// 料金5(席移動3回目)
    /// </summary>
    [Precision(18, 2)]
    public decimal Price5 { get; set; }
}
