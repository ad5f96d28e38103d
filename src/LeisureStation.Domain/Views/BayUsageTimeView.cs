/*
 * A named usage length in minutes, optionally tied to one bay rank through BayRankId.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席ランクごとに、どの使用時間に設定可能とするかの情報
/// </summary>
public class BayUsageTimeView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Minutes { get; set; }
    /// <summary>
    /// When this is null, the time is bound to no rank.
    /// </summary>
    public int? BayRankId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
