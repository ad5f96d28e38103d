/*
 * Represents one facility's fiscal-year sales closing, built by combining that year's monthly
 * closings. The static helpers place a closing month in a fiscal year and turn that year into a
 * date range; for example, with a start of May 1, a March 2027 closing resolves to fiscal year
 * 2026, which runs from 2026-05-01 to 2027-04-30. ResolveFiscalYear looks only at the month, not
 * the start day. Aggregate overwrites every total rather than adding to it, so calling it again
 * with the same months gives the same result. It also rebuilds the three breakdown collections and
 * relinks the monthly closings it used.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 年度締め（年度別売上集計）
/// </summary>
/// <remarks>
/// <para>
/// 年度境界は施設ごとに異なる可能性があるため FacilityId で分離する。
/// </para>
/// <para>
/// FiscalYear・FiscalStartOn・FiscalEndOn は施設設定の年度開始月日から起算して格納する。
/// 例) 施設A: 開始月=5月1日 → 2026年5月1日〜2027年4月30日が 2026年度
/// </para>
/// </remarks>
public class YearlyClosing : Auditable {
    /// <summary>
    /// 年度締めID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 施設ID
    /// </summary>
    public int? FacilityId { get; set; }

    /// <summary>
    /// FacilityId is nullable, so a closing can exist without a facility; JsonIgnore keeps this
    /// navigation out of serialized output.
    /// </summary>
    [ForeignKey(nameof(FacilityId))]
    [JsonIgnore]
    public virtual Facility? Facility { get; set; }

    /// <summary>
    /// 年度
    /// </summary>
    public int FiscalYear { get; set; }

    /// <summary>
    /// 適用開始日
    /// </summary>
    public DateOnly FiscalStartOn { get; set; }

    /// <summary>
    /// 適用終了日
    /// </summary>
    public DateOnly FiscalEndOn { get; set; }

    /// <summary>
    /// 計算対象の月次締め
    /// </summary>
    public virtual ICollection<MonthlyClosing> MonthlyClosings { get; set; } = [];

    // ---------------------------------------------------------------
    // 集計結果
    // ---------------------------------------------------------------

    /// <summary>
    /// 現金計
    /// </summary>
    [Precision(18, 2)]
    public decimal? CashAmount { get; set; }

    /// <summary>
    /// クレジットカード計
    /// </summary>
    [Precision(18, 2)]
    public decimal? CreditAmount { get; set; }

    /// <summary>
    /// オンアカウント売掛金
    /// </summary>
    [Precision(18, 2)]
    public decimal? OnAccountAmount { get; set; }

    /// <summary>
    /// 商品券
    /// </summary>
    [Precision(18, 2)]
    public decimal? GiftCertificateAmount { get; set; }

    /// <summary>
    /// ボール利用数
    /// </summary>
    public int BallLaunched { get; set; }

    /// <summary>
    /// 会員人数
    /// </summary>
    public int MemberCount { get; set; }

    /// <summary>
    /// アプローチ会員人数
    /// </summary>
    public int ApproachMemberCount { get; set; }

    /// <summary>
    /// 売上合計（税込み）
    /// </summary>
    [Precision(18, 2)]
    public decimal? TotalSalesAmount { get; set; }

    /// <summary>
    /// 税金計
    /// </summary>
    [Precision(18, 2)]
    public decimal? TotalTaxAmount { get; set; }

    /// <summary>
    /// 割引計
    /// </summary>
    [Precision(18, 2)]
    public decimal? TotalDiscountAmount { get; set; }

    /// <summary>
    /// ポイント付与
    /// </summary>
    [Precision(18, 2)]
    public decimal? PointBalance { get; set; }

    /// <summary>
    /// プレミアムポイント付与
    /// </summary>
    [Precision(18, 2)]
    public decimal? PremiumPointBalance { get; set; }

    /// <summary>
    /// マイレージ付与
    /// </summary>
    [Precision(18, 2)]
    public decimal? MileagePointBalance { get; set; }

    /// <summary>
    /// お客様別集計一覧
    /// </summary>
    public virtual ICollection<YearlyClosingVisitor> Visitors { get; set; } = [];

    /// <summary>
    /// 商品別売上一覧
    /// </summary>
    public virtual ICollection<YearlyClosingSaleBySaleItem> SalesBySaleItem { get; set; } = [];

    /// <summary>
    /// 商品別ポイント利用一覧
    /// </summary>
    public virtual ICollection<YearlyClosingPointUsageBySaleItem> PointUsagesBySaleItem { get; set; } = [];

    /// <summary>
    /// 締め状態
    /// </summary>
    public bool IsLocked { get; set; }

    /// <summary>
    /// 施設の年度境界設定から「年度」を導出する。
    /// 締め月が fiscalStartMonth 未満の場合は前年度に属する。
    /// </summary>
    public static int ResolveFiscalYear(int year, int month, int fiscalStartMonth)
        => month < fiscalStartMonth ? year - 1 : year;

    /// <summary>
    /// 施設の年度境界設定から適用開始日を計算する。
    /// </summary>
    public static DateOnly ComputeFiscalStartOn(int fiscalYear, int fiscalStartMonth, int fiscalStartDay)
        => new(fiscalYear, fiscalStartMonth, fiscalStartDay);
    
    /// <summary>
    /// 適用開始日から1年後の前日を適用終了日とする。
    /// </summary>
    public static DateOnly ComputeFiscalEndOn(DateOnly fiscalStartOn)
        => fiscalStartOn.AddYears(1).AddDays(-1);

    /// <summary>
    /// 月次締めデータを年度スコープで加算し、自身のプロパティを更新する。内部で子エンティティの加算も行う。
    /// </summary>
    /// <param name="monthlyClosings">加算対象の月次締め一覧</param>
    public void Aggregate(IReadOnlyList<MonthlyClosing> monthlyClosings) {
        // A null list throws ArgumentNullException before any state changes.
        ArgumentNullException.ThrowIfNull(monthlyClosings);
        // With an empty list nothing is touched, so earlier totals, breakdowns and linked months
        // all stay as they were.
        if (monthlyClosings.Count == 0) return;

        // A null monthly amount counts as zero, so after this line the total is never null; for
        // example, 1000, null and 500 give 1500.
        CashAmount                 = monthlyClosings.Sum(m => m.CashAmount ?? 0);
        CreditAmount               = monthlyClosings.Sum(m => m.CreditAmount ?? 0);
        OnAccountAmount            = monthlyClosings.Sum(m => m.OnAccountAmount ?? 0);
        GiftCertificateAmount      = monthlyClosings.Sum(m => m.GiftCertificateAmount ?? 0);
        // Integer sums use checked arithmetic in Enumerable.Sum and throw OverflowException when
        // the int range is exceeded.
        BallLaunched               = monthlyClosings.Sum(m => m.BallLaunched);
        // The yearly member figure adds up the monthly counts, so a member counted in several
        // months is counted once per month.
        MemberCount                = monthlyClosings.Sum(m => m.MemberCount);
        ApproachMemberCount        = monthlyClosings.Sum(m => m.ApproachMemberCount);
        TotalSalesAmount           = monthlyClosings.Sum(m => m.TotalSalesAmount ?? 0);
        TotalTaxAmount             = monthlyClosings.Sum(m => m.TotalTaxAmount ?? 0);
        TotalDiscountAmount        = monthlyClosings.Sum(m => m.TotalDiscountAmount ?? 0);

        // ポイント残高は年度最終月の値を採用
        var last = monthlyClosings.OrderByDescending(m => m.Year * 12 + m.Month).First();
        // The latest month has the highest Year*12+Month key; for example, 2027-04 gives 24328 and
        // beats 2026-12 at 24324. Nulls are copied as they are, and if two entries share the
        // latest month, the first one in input order wins.
        PointBalance        = last.PointBalance;
        PremiumPointBalance = last.PremiumPointBalance;
        MileagePointBalance = last.MileagePointBalance;

        // Each helper clears its collection and builds it again from the monthly rows, so old
        // yearly breakdown rows are replaced rather than merged.
        AggregateVisitors(monthlyClosings);
        AggregateSalesBySaleItem(monthlyClosings);
        AggregatePointUsagesBySaleItem(monthlyClosings);

        // Clearing first makes the linked months match exactly the list passed in, including
        // months that added nothing to the breakdowns.
        MonthlyClosings.Clear();
        foreach (var m in monthlyClosings) MonthlyClosings.Add(m);
    }

    /// <summary>
    /// Rows are grouped on the pair of Type and MembershipCategoryId, and each group becomes one
    /// new yearly visitor row.
    /// </summary>
    private void AggregateVisitors(IReadOnlyList<MonthlyClosing> monthlyClosings) {
        // A group is kept if at least one of its five sums is non-zero; for example, +3 and −3
        // people with zero amounts in every column cancel out and the group is dropped.
        var parents = monthlyClosings
            .SelectMany(m => m.Visitors)
            .GroupBy(v => new { v.Type, v.MembershipCategoryId })
            .Select(g => (Parent: new YearlyClosingVisitor {
                Type                 = g.Key.Type,
                MembershipCategoryId = g.Key.MembershipCategoryId,
                PeopleCount          = g.Sum(v => v.PeopleCount),
                DepositAmount        = g.Sum(v => v.DepositAmount),
                DepositTaxAmount     = g.Sum(v => v.DepositTaxAmount),
                DiscountAmount       = g.Sum(v => v.DiscountAmount),
                PointTotal           = g.Sum(v => v.PointTotal),
            }, Children: g.ToList()))
            .Where(x => x.Parent.PeopleCount       != 0
                     || x.Parent.DepositAmount     != 0
                     || x.Parent.DepositTaxAmount  != 0
                     || x.Parent.DiscountAmount    != 0
                     || x.Parent.PointTotal        != 0)
            .ToList();

        Visitors.Clear();
        foreach (var (parent, children) in parents) {
            // The monthly rows of a kept group are attached to its new yearly parent, while rows
            // from dropped groups are not linked anywhere.
            foreach (var item in children) parent.MonthlyClosingVisitors.Add(item);
            Visitors.Add(parent);
        }
    }

    /// <summary>
    /// Groups are keyed only by SaleItemId, so all rows with a null SaleItemId fall into a single
    /// group.
    /// </summary>
    private void AggregateSalesBySaleItem(IReadOnlyList<MonthlyClosing> monthlyClosings) {
        // The filter checks only Quantity, Amount and TaxAmount, so a group whose only non-zero
        // sums are discount, credit card or on-account is left out.
        var parents = monthlyClosings
            .SelectMany(m => m.SalesBySaleItem)
            .GroupBy(s => s.SaleItemId)
            .Select(g => (Parent: new YearlyClosingSaleBySaleItem {
                SaleItemId        = g.Key,
                Quantity          = g.Sum(s => s.Quantity),
                Amount            = g.Sum(s => s.Amount),
                TaxAmount         = g.Sum(s => s.TaxAmount),
                DiscountAmount    = g.Sum(s => s.DiscountAmount),
                CreditCardAmount  = g.Sum(s => s.CreditCardAmount),
                OnAccountAmount   = g.Sum(s => s.OnAccountAmount),
            }, Children: g.ToList()))
            .Where(x => x.Parent.Quantity  != 0 || x.Parent.Amount    != 0 || x.Parent.TaxAmount         != 0)
            .ToList();

        SalesBySaleItem.Clear();
        foreach (var (parent, children) in parents) {
            // Linking the monthly rows keeps a record of which monthly figures make up each yearly
            // row.
            foreach (var item in children) parent.MonthlyClosingsSaleBySaleItem.Add(item);
            SalesBySaleItem.Add(parent);
        }
    }

    /// <summary>
    /// Grouped per SaleItemId, like the sales breakdown, but here a group is kept when any of its
    /// four sums is non-zero.
    /// </summary>
    private void AggregatePointUsagesBySaleItem(IReadOnlyList<MonthlyClosing> monthlyClosings) {
        var parents = monthlyClosings
            .SelectMany(m => m.PointUsagesBySaleItem)
            .GroupBy(p => p.SaleItemId)
            .Select(g => (Parent: new YearlyClosingPointUsageBySaleItem {
                SaleItemId   = g.Key,
                Quantity     = g.Sum(p => p.Quantity),
                Point        = g.Sum(p => p.Point),
                PremiumPoint = g.Sum(p => p.PremiumPoint),
                Mileage      = g.Sum(p => p.Mileage),
            }, Children: g.ToList()))
            .Where(x => x.Parent.Quantity     != 0
                     || x.Parent.Point        != 0
                     || x.Parent.PremiumPoint != 0
                     || x.Parent.Mileage      != 0)
            .ToList();

        PointUsagesBySaleItem.Clear();
        // The new parents have no Id until they are saved; the monthly children are attached
        // before the parent is added to this closing.
        foreach (var (parent, children) in parents) {
            foreach (var item in children) parent.MonthlyClosingPointUsagesBySaleItem.Add(item);
            PointUsagesBySaleItem.Add(parent);
        }
    }
}
