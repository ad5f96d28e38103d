/*
 * Summarises a closing's visitors into rows of people counts and signed deposit totals. BuildList
 * puts each order and deposit in one of three groups through ClassifyVisitorType. Members are
 * split further by the membership category that BuildMemberCategoryMap picks for the closing date.
 * Orders supply the distinct people counts, while deposits supply the amounts, tax, discounts and
 * points, negated for refunds. One row is emitted per member category, then one for members whose
 * category is unknown, one for system integration and one for plain visitors, and rows whose
 * values are all zero are dropped.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>利用者区分（登録者判定・会員区分表示用に保存）</summary>
public class ClosingVisitor : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>締めID</summary>
    public int ClosingId { get; set; }

    /// <summary>締め(ナビゲーション)</summary>
    [ForeignKey("ClosingId")]
    [JsonIgnore]
    public virtual Closing? Closing { get; set; }

    /// <summary>月次締め利用者ID</summary>
    public int? MonthlyClosingVisitorId { get; set; }

    /// <summary>月次締め利用者(ナビゲーション)</summary>
    [ForeignKey("MonthlyClosingVisitorId")]
    [JsonIgnore]
    public virtual MonthlyClosingVisitor? MonthlyClosingVisitor { get; set; }

    /// <summary>利用者区分</summary>
    public VisitorType Type { get; set; }

    /// <summary>会員カテゴリID（Type=Member の時のみ）</summary>
    public int? MembershipCategoryId { get; set; }

    /// <summary>会員カテゴリ(ナビゲーション)</summary>
    [ForeignKey("MembershipCategoryId")]
    public virtual MembershipCategory? MembershipCategory { get; set; }

    /// <summary>レート人数（Visitor は常に 1）</summary>
    public int PeopleCount { get; set; }

    /// <summary>預かり額（符号: 精算 +、返金 −）</summary>
    [Precision(18, 2)]
    public decimal DepositAmount { get; set; }

    /// <summary>消費税額（符号付き）</summary>
    [Precision(18, 2)]
    public decimal DepositTaxAmount { get; set; }

    /// <summary>値引き額（符号付き）</summary>
    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }

    /// <summary>加算ポイント数（符号付き）</summary>
    public int PointTotal { get; set; }

    /// <summary>
    /// 利用者区分を判定
    /// </summary>
    public static VisitorType ClassifyVisitorType(int? memberId, string? relationCode)
    {
        // A member id takes precedence over a relation code, so memberId 5 with relationCode "A1"
        // gives Member; a null or empty relation code without a member id gives Visitor.
        if (memberId.HasValue)
            return VisitorType.Member;
        if (!string.IsNullOrEmpty(relationCode))
            return VisitorType.SystemIntegration;
        return VisitorType.Visitor;
    }

    /// <summary>会員証・注文から利用者区分行一覧（仕様書§5.3 手順3）</summary>
    public static IReadOnlyList<ClosingVisitor> BuildList(
        IReadOnlyList<Membership> memberships,
        DateOnly closingTargetDate,
        IReadOnlyList<Order> orders,
        IReadOnlyList<Deposit> deposits)
    {
        // Null lists throw ArgumentNullException; empty lists are allowed and yield an empty
        // result.
        ArgumentNullException.ThrowIfNull(memberships);
        ArgumentNullException.ThrowIfNull(orders);
        ArgumentNullException.ThrowIfNull(deposits);

        // Each member id maps to a single category id, which may be null, so every member lands in
        // exactly one bucket for both orders and deposits.
        var memberCategoryByMemberId = BuildMemberCategoryMap(memberships, closingTargetDate);

        // Returns null both when the member has no membership at all and when the chosen
        // membership has no category, so both cases fall into the unknown-category row.
        int? ResolveCategoryId(int? memberId)
        {
            if (!memberId.HasValue)
                return null;
            return memberCategoryByMemberId.TryGetValue(memberId.Value, out var id) ? id : null;
        }

        // People are counted as distinct member ids per category and distinct relation codes for
        // integration, so two orders by member 7 count as one person, while each visitor order
        // counts separately.
        var memberPeopleIdsByCategory = new Dictionary<int, HashSet<int>>();
        var memberPeopleIdsUnknownCategory = new HashSet<int>();
        var integrationRelationCodes = new HashSet<string>();
        var visitorPeopleCount = 0;

        foreach (var order in orders)
        {
            var visitorType = ClassifyVisitorType(order.MemberId, order.RelationCode);
            if (visitorType == VisitorType.Member)
            {
                // MemberId is non-null here because ClassifyVisitorType returns Member only when
                // it has a value.
                var categoryId = ResolveCategoryId(order.MemberId!.Value);
                if (categoryId.HasValue)
                    GetOrAddSet(memberPeopleIdsByCategory, categoryId.Value).Add(order.MemberId!.Value);
                else
                    memberPeopleIdsUnknownCategory.Add(order.MemberId!.Value);
            }
            else if (visitorType == VisitorType.SystemIntegration)
            {
                // RelationCode is non-empty here because the Member check above failed and the
                // integration branch requires a non-empty code.
                integrationRelationCodes.Add(order.RelationCode!);
            }
            else
            {
                // Visitor orders carry no identity to deduplicate, so three visitor orders give a
                // count of 3.
                visitorPeopleCount++;
            }
        }

        // Per-category sums of signed deposit values; a category gets a key only once a deposit
        // resolves to it.
        var depositMemberByCategory = new Dictionary<int, decimal>();
        var depositTaxMemberByCategory = new Dictionary<int, decimal>();
        var discountMemberByCategory = new Dictionary<int, decimal>();
        var pointMemberByCategory = new Dictionary<int, int>();

        decimal depositMemberUnknown = 0m, taxMemberUnknown = 0m, discountMemberUnknown = 0m;
        var pointMemberUnknown = 0;
        decimal depositIntegration = 0m, taxIntegration = 0m, discountIntegration = 0m;
        var pointIntegration = 0;
        decimal depositVisitor = 0m, taxVisitor = 0m, discountVisitor = 0m;
        var pointVisitor = 0;

        foreach (var d in deposits)
        {
            // Refunds negate all four values and every other kind adds them as they are, e.g. a
            // payment of 1000 and a refund of 300 in one category total 700.
            var signedAmount = d.TransactionKind == DepositTransactionKind.Refund ? -d.Amount : d.Amount;
            var signedTax = d.TransactionKind == DepositTransactionKind.Refund ? -d.Tax : d.Tax;
            var signedDiscount = d.TransactionKind == DepositTransactionKind.Refund ? -d.DiscountAmount : d.DiscountAmount;
            var signedPoint = d.TransactionKind == DepositTransactionKind.Refund ? -d.Point : d.Point;

            // Deposits are classified independently of orders, so a category can end up with
            // amounts but zero people, or people but zero amounts.
            var visitorType = ClassifyVisitorType(d.MemberId, d.RelationCode);
            if (visitorType == VisitorType.Member)
            {
                var categoryId = ResolveCategoryId(d.MemberId!.Value);
                if (categoryId.HasValue)
                {
                    depositMemberByCategory[categoryId.Value] =
                        depositMemberByCategory.GetValueOrDefault(categoryId.Value) + signedAmount;
                    depositTaxMemberByCategory[categoryId.Value] =
                        depositTaxMemberByCategory.GetValueOrDefault(categoryId.Value) + signedTax;
                    discountMemberByCategory[categoryId.Value] =
                        discountMemberByCategory.GetValueOrDefault(categoryId.Value) + signedDiscount;
                    pointMemberByCategory[categoryId.Value] =
                        pointMemberByCategory.GetValueOrDefault(categoryId.Value) + signedPoint;
                }
                else
                {
                    depositMemberUnknown += signedAmount;
                    taxMemberUnknown += signedTax;
                    discountMemberUnknown += signedDiscount;
                    pointMemberUnknown += signedPoint;
                }
            }
            else if (visitorType == VisitorType.SystemIntegration)
            {
                depositIntegration += signedAmount;
                taxIntegration += signedTax;
                discountIntegration += signedDiscount;
                pointIntegration += signedPoint;
            }
            else
            {
                depositVisitor += signedAmount;
                taxVisitor += signedTax;
                discountVisitor += signedDiscount;
                pointVisitor += signedPoint;
            }
        }

        // ClosingId and MonthlyClosingVisitorId are not set on the rows built here.
        var list = new List<ClosingVisitor>();

        // The union of all key sets makes a category that appears only in orders or only in
        // deposits still get a row, and Union removes duplicate ids.
        foreach (var categoryId in memberPeopleIdsByCategory.Keys
                     .Union(depositMemberByCategory.Keys)
                     .Union(depositTaxMemberByCategory.Keys)
                     .Union(discountMemberByCategory.Keys)
                     .Union(pointMemberByCategory.Keys))
        {
            var people = memberPeopleIdsByCategory.TryGetValue(categoryId, out var set) ? set.Count : 0;
            var dep = depositMemberByCategory.GetValueOrDefault(categoryId);
            var tax = depositTaxMemberByCategory.GetValueOrDefault(categoryId);
            var disc = discountMemberByCategory.GetValueOrDefault(categoryId);
            var pt = pointMemberByCategory.GetValueOrDefault(categoryId);
            // Drops a category whose totals cancel out, e.g. no orders plus a 500 payment and a
            // 500 refund.
            if (people == 0 && dep == 0m && tax == 0m && disc == 0m && pt == 0)
                continue;
            list.Add(new ClosingVisitor
            {
                Type = VisitorType.Member,
                MembershipCategoryId = categoryId,
                PeopleCount = people,
                DepositAmount = dep,
                DepositTaxAmount = tax,
                DiscountAmount = disc,
                PointTotal = pt,
            });
        }

        // The unknown-category member row keeps Type Member with a null category, which
        // distinguishes it from the integration and visitor rows that also have no category.
        if (memberPeopleIdsUnknownCategory.Count > 0 ||
            depositMemberUnknown != 0m || taxMemberUnknown != 0m || discountMemberUnknown != 0m ||
            pointMemberUnknown != 0)
        {
            list.Add(new ClosingVisitor
            {
                Type = VisitorType.Member,
                MembershipCategoryId = null,
                PeopleCount = memberPeopleIdsUnknownCategory.Count,
                DepositAmount = depositMemberUnknown,
                DepositTaxAmount = taxMemberUnknown,
                DiscountAmount = discountMemberUnknown,
                PointTotal = pointMemberUnknown,
            });
        }

        // PeopleCount for integration is the number of distinct relation codes seen in orders.
        if (integrationRelationCodes.Count > 0 ||
            depositIntegration != 0m || taxIntegration != 0m || discountIntegration != 0m || pointIntegration != 0)
        {
            list.Add(new ClosingVisitor
            {
                Type = VisitorType.SystemIntegration,
                MembershipCategoryId = null,
                PeopleCount = integrationRelationCodes.Count,
                DepositAmount = depositIntegration,
                DepositTaxAmount = taxIntegration,
                DiscountAmount = discountIntegration,
                PointTotal = pointIntegration,
            });
        }

        // The visitor row counts every visitor order and sums all deposits that have neither a
        // member id nor a relation code.
        if (visitorPeopleCount > 0 ||
            depositVisitor != 0m || taxVisitor != 0m || discountVisitor != 0m || pointVisitor != 0)
        {
            list.Add(new ClosingVisitor
            {
                Type = VisitorType.Visitor,
                MembershipCategoryId = null,
                PeopleCount = visitorPeopleCount,
                DepositAmount = depositVisitor,
                DepositTaxAmount = taxVisitor,
                DiscountAmount = discountVisitor,
                PointTotal = pointVisitor,
            });
        }

        return list;
    }

    /// <summary>
    /// Returns the existing set for the key or inserts and returns a new empty one, so the caller
    /// can Add to it directly.
    /// </summary>
    private static HashSet<int> GetOrAddSet(IDictionary<int, HashSet<int>> dictionary, int key)
    {
        if (!dictionary.TryGetValue(key, out var set))
        {
            set = new HashSet<int>();
            dictionary[key] = set;
        }

        return set;
    }

    /// <summary>
    /// Groups memberships by member and chooses one category per member for the closing date.
    /// </summary>
    private static Dictionary<int, int?> BuildMemberCategoryMap(
        IReadOnlyList<Membership> memberships,
        DateOnly closingTargetDate) =>
        memberships
            .GroupBy(m => m.MemberId)
            .ToDictionary(
                g => g.Key,
                g =>
                {
                    // A membership is active when its target period covers the date and its
                    // expiration is on or after it; among active ones the latest expiration wins,
                    // then the highest Id, e.g. two active rows with equal expiration and Ids 3
                    // and 8 give Id 8.
                    var active = g
                        .Where(m => m.TargetPeriodStartDate <= closingTargetDate
                                    && m.TargetPeriodEndDate >= closingTargetDate
                                    && m.ExpirationDate >= closingTargetDate)
                        .OrderByDescending(m => m.ExpirationDate)
                        .ThenByDescending(m => m.Id)
                        .FirstOrDefault();
                    if (active is not null)
                        return active.MembershipCategoryId;
                    // Without an active membership the latest-expiring one of any period is used,
                    // even an expired one, so the member still gets a category instead of falling
                    // into the unknown bucket.
                    var fallback = g.OrderByDescending(m => m.ExpirationDate)
                        .ThenByDescending(m => m.Id)
                        .FirstOrDefault();
                    return fallback?.MembershipCategoryId;
                });
}
