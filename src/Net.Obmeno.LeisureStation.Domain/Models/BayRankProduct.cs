using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席料金
/// </summary>
public class BayRankProduct : Framework.Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 打席ランクID
    /// </summary>
    public int BayRankId { get; set; }

    /// <summary>
    /// 打席ランク
    /// </summary>
    [ForeignKey("BayRankId")]
    [JsonIgnore]
    public virtual BayRank BayRank { get; set; }

    /// <summary>
    /// 会員区分ID
    /// </summary>
    public int MembershipCategoryId { get; set; }

    /// <summary>
    /// 会員区分
    /// </summary>
    [ForeignKey("MembershipCategoryId")]
    [JsonIgnore]
    public virtual MembershipCategory MembershipCategory { get; set; }

    /// <summary>
    /// 売り物ID
    /// </summary>
    public int SaleItemId { get; set; }

    /// <summary>
    /// 売り物
    /// </summary>
    [ForeignKey("SaleItemId")]
    [JsonIgnore]
    public virtual SaleItem SaleItem { get; set; }

    /// <summary>
    /// 打席料区分（ConfigurationのEnum参照）
    /// </summary>
    public BayRankProductType Type { get; set; }

    /// <summary>
    /// 打席利用設定ID（打席利用区分＝30分・45分の打席利用設定）
    /// </summary>
    public int? BayUsageSettingId { get; set; }

    /// <summary>
    /// 打席利用設定
    /// </summary>
    [ForeignKey("BayUsageSettingId")]
    [JsonIgnore]
    public virtual BayUsageSetting? BayUsageSetting { get; set; }
}
