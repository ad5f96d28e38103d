/*
 * A membership category with a name defaulting to empty and an optional abbreviation and
 * description.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員種別
/// </summary>
public class MembershipCategoryView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Abbreviation { get; set; }
    public string? Description { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
