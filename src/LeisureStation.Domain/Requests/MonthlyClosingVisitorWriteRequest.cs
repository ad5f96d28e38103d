/*
 * One visitor-count row of a monthly closing, turned into a MonthlyClosingVisitor by ToEntity.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 月次締め 来場者集計（Visitor）1行の入力
/// </summary>
public class MonthlyClosingVisitorWriteRequest
{
    /// <summary>
    /// 来場者種別
    /// </summary>
    public VisitorType Type { get; set; }

    /// <summary>
    /// 会員種別ID。未指定・0 以下の場合は null として保存します。
    /// </summary>
    public int? MembershipCategoryId { get; set; }

    public int PeopleCount { get; set; }

    public decimal? DepositAmount { get; set; }

    public decimal? DepositTaxAmount { get; set; }

    public decimal? DiscountAmount { get; set; }

    public int? PointTotal { get; set; }

    public MonthlyClosingVisitor ToEntity()
    {
        // MembershipCategoryId is kept only when it is greater than 0. Each null deposit, tax,
        // discount or point total becomes 0, so the entity never receives nulls for these values.
        // For example, category -1 with PointTotal null yields a null category and a point total
        // of 0. Type and PeopleCount are copied unchanged.
        return new MonthlyClosingVisitor
        {
            Type = Type,
            MembershipCategoryId = MembershipCategoryId is > 0 ? MembershipCategoryId : null,
            PeopleCount = PeopleCount,
            DepositAmount = DepositAmount ?? 0,
            DepositTaxAmount = DepositTaxAmount ?? 0,
            DiscountAmount = DiscountAmount ?? 0,
            PointTotal = PointTotal ?? 0,
        };
    }
}
