/*
 * Holds a deposit option's amounts and the cash terminals and membership categories it links to.
 */
namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class DepositOptionUpsertRequest
{
    public decimal TotalAmount { get; set; }
    public int PremiumPoint { get; set; }
    public decimal Price { get; set; }
    public decimal Tax { get; set; }
    public int[] CashTerminalIds { get; set; } = [];
    public int[] MembershipCategoryIds { get; set; } = [];
}
