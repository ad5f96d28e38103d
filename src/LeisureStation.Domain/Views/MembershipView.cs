/*
 * Assigns a member to a membership category for a target period, with a separate expiration date.
 * All three dates are DateOnly values with no time part.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員種別 会員関連
/// </summary>
public class MembershipView
{
    public int Id { get; set; }
    public int MemberId { get; set; }
    public int MembershipCategoryId { get; set; }
    public DateOnly TargetPeriodStartDate { get; set; }
    public DateOnly TargetPeriodEndDate { get; set; }
    public DateOnly ExpirationDate { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
