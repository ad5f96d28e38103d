/*
 * Data holder for a bay rank: an id, a name defaulting to empty, and timestamps.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席ランク
/// </summary>
public class BayRankView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
