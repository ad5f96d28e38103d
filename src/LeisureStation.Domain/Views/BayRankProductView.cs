/*
 * Links a bay rank, a membership category and a sale item to a product type, with an optional bay
 * usage setting.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席ランク毎に、何を設定可能とするかの情報
/// </summary>
public class BayRankProductView
{
    public int Id { get; set; }
    public int BayRankId { get; set; }
    public int MembershipCategoryId { get; set; }
    public int SaleItemId { get; set; }
    public BayRankProductType Type { get; set; }
    /// <summary>
    /// Nullable, so a row need not name a usage setting.
    /// </summary>
    public int? BayUsageSettingId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
