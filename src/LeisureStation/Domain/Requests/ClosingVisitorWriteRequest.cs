/*
 * Maps one visitor group's type, membership category, headcount, deposit, tax, discount and point
 * totals onto a ClosingVisitor entity.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class ClosingVisitorWriteRequest
{
    public VisitorType Type { get; set; }
    public int? MembershipCategoryId { get; set; }
    public int PeopleCount { get; set; }
    public decimal DepositAmount { get; set; }
    public decimal DepositTaxAmount { get; set; }
    public decimal DiscountAmount { get; set; }
    public int PointTotal { get; set; }

    /// <summary>
    /// Only a MembershipCategoryId above zero is kept, so both 0 and a negative id are stored as
    /// null, the same rule the sale-item requests apply to SaleItemId.
    /// </summary>
    public ClosingVisitor ToEntity() => new()
    {
        Type = Type,
        MembershipCategoryId = MembershipCategoryId is > 0 ? MembershipCategoryId : null,
        PeopleCount = PeopleCount,
        DepositAmount = DepositAmount,
        DepositTaxAmount = DepositTaxAmount,
        DiscountAmount = DiscountAmount,
        PointTotal = PointTotal
    };
}
