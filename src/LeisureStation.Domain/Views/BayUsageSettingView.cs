/*
 * Data holder for a bay usage setting: an id, a name defaulting to empty, and timestamps.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席使用設定
/// </summary>
public class BayUsageSettingView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
