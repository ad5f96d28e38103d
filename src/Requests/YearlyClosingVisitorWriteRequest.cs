/*
 * Turns one visitor line of a yearly closing update into a new YearlyClosingVisitor entity. Type
 * and PeopleCount are kept as given, and the category id and money and point figures are
 * normalized.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 年次締め更新時の「来場者」明細要求。
/// </summary>
public class YearlyClosingVisitorWriteRequest
{
    public VisitorType Type { get; set; }
    public int? MembershipCategoryId { get; set; }
    public int PeopleCount { get; set; }
    public decimal? DepositAmount { get; set; }
    public decimal? DepositTaxAmount { get; set; }
    public decimal? DiscountAmount { get; set; }
    public int? PointTotal { get; set; }

    /// <summary>
    /// A MembershipCategoryId of null, 0 or below is stored as null, so a 0 from a client means no
    /// category. Missing deposit, tax, discount and point figures become 0; for example, a null
    /// PointTotal gives 0.
    /// </summary>
    public YearlyClosingVisitor ToEntity()
    {
        return new YearlyClosingVisitor
        {
            Type = Type,
            MembershipCategoryId = MembershipCategoryId.HasValue && MembershipCategoryId.Value > 0 ? MembershipCategoryId : null,
            PeopleCount = PeopleCount,
            DepositAmount = DepositAmount ?? 0,
            DepositTaxAmount = DepositTaxAmount ?? 0,
            DiscountAmount = DiscountAmount ?? 0,
            PointTotal = PointTotal ?? 0
        };
    }
}
