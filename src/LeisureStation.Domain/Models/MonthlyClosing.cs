/*
 * Rolls a set of daily closings up into one month's closing record for a facility. Money amounts
 * and counters are summed across the days. The three point balances are copied from the latest day
 * instead. Visitor, sales and point-usage child rows are rebuilt by grouping the daily rows, and
 * each monthly child row keeps references to the daily rows it was summed from. An empty list of
 * daily closings leaves every value and collection as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class MonthlyClosing : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Both the facility and the yearly closing links are nullable, so a monthly row can be stored
    /// before it is attached to either.
    /// </summary>
    public int? FacilityId { get; set; }
    [ForeignKey("FacilityId")]
    [JsonIgnore]
    public virtual Facility? Facility { get; set; }
    public int? YearlyClosingId { get; set; }
    [ForeignKey("YearlyClosingId")]
    [JsonIgnore]
    public virtual YearlyClosing? YearlyClosing { get; set; }
    /// <summary>
    /// Aggregate never compares Year and Month with the dates of the closings it receives, so the
    /// caller must pass only that month's days.
    /// </summary>
    public int Year { get; set; }
    public int Month { get; set; }

    /// <summary>
    /// Once Aggregate has run with at least one day, each of these amounts is a number rather than
    /// null, because a null daily value counts as 0.
    /// </summary>
    [Precision(18, 2)]
    public decimal? CashAmount { get; set; }
    [Precision(18, 2)]
    public decimal? CreditAmount { get; set; }
    [Precision(18, 2)]
    public decimal? OnAccountAmount { get; set; }
    [Precision(18, 2)]
    public decimal? GiftCertificateAmount { get; set; }
    public int BallLaunched { get; set; }
    public int MemberCount { get; set; }
    public int ApproachMemberCount { get; set; }
    [Precision(18, 2)]
    public decimal? TotalSalesAmount { get; set; }
    [Precision(18, 2)]
    public decimal? TotalTaxAmount { get; set; }
    [Precision(18, 2)]
    public decimal? TotalDiscountAmount { get; set; }
    /// <summary>
    /// These balances are point-in-time snapshots rather than sums: Aggregate copies them from the
    /// latest daily closing, nulls included.
    /// </summary>
    [Precision(18, 2)]
    public decimal? PointBalance { get; set; }
    [Precision(18, 2)]
    public decimal? PremiumPointBalance { get; set; }
    [Precision(18, 2)]
    public decimal? MileagePointBalance { get; set; }

    public bool IsLocked { get; set; }

    /// <summary>
    /// Holds the daily closings that produced the current totals; Aggregate replaces its contents
    /// on every non-empty run.
    /// </summary>
    public virtual ICollection<Closing> Closings { get; set; } = new List<Closing>();
    public virtual ICollection<MonthlyClosingVisitor> Visitors { get; set; } = new List<MonthlyClosingVisitor>();
    public virtual ICollection<MonthlyClosingSaleBySaleItem> SalesBySaleItem { get; set; } = new List<MonthlyClosingSaleBySaleItem>();
    public virtual ICollection<MonthlyClosingPointUsageBySaleItem> PointUsagesBySaleItem { get; set; } = new List<MonthlyClosingPointUsageBySaleItem>();

    /// <summary>
    /// A null list throws. An empty list returns before anything is written, so earlier totals and
    /// children survive. Otherwise every aggregate is overwritten, so running it again over the
    /// same days gives the same result. Example: daily CashAmount values 100, null and 250.50 give
    /// 350.50.
    /// </summary>
    public void Aggregate(IReadOnlyList<Closing> dailyClosings)
    {
        ArgumentNullException.ThrowIfNull(dailyClosings);
        if (dailyClosings.Count == 0)
            return;

        CashAmount = dailyClosings.Sum(c => c.CashAmount ?? 0m);
        CreditAmount = dailyClosings.Sum(c => c.CreditAmount ?? 0m);
        OnAccountAmount = dailyClosings.Sum(c => c.OnAccountAmount ?? 0m);
        GiftCertificateAmount = dailyClosings.Sum(c => c.GiftCertificateAmount ?? 0m);
        BallLaunched = dailyClosings.Sum(c => c.BallLaunched);
        MemberCount = dailyClosings.Sum(c => c.MemberCount);
        ApproachMemberCount = dailyClosings.Sum(c => c.ApproachMemberCount);
        TotalSalesAmount = dailyClosings.Sum(c => c.TotalSalesAmount ?? 0m);
        TotalTaxAmount = dailyClosings.Sum(c => c.TotalTaxAmount ?? 0m);
        TotalDiscountAmount = dailyClosings.Sum(c => c.TotalDiscountAmount ?? 0m);

        // A day's date is ClosingOn, or the date part of ExecutedAt when ClosingOn is null.
        // OrderByDescending is stable, so when two closings share the latest date, the one earlier
        // in the list supplies the balances.
        var latest = dailyClosings
            .OrderByDescending(c => c.ClosingOn ?? DateOnly.FromDateTime(c.ExecutedAt))
            .First();
        PointBalance = latest.PointBalance;
        PremiumPointBalance = latest.PremiumPointBalance;
        MileagePointBalance = latest.MileagePointBalance;

        // Each helper clears its own collection before refilling it, so these calls can run in any
        // order relative to each other.
        AggregateVisitors(dailyClosings);
        AggregateSalesBySaleItem(dailyClosings);
        AggregatePointUsagesBySaleItem(dailyClosings);

        // Clearing first makes Closings mirror exactly the list just aggregated rather than
        // accumulate closings from earlier runs.
        Closings.Clear();
        foreach (var c in dailyClosings)
            Closings.Add(c);
    }

    /// <summary>
    /// Visitor rows are grouped on the anonymous-type key of Type and MembershipCategoryId, which
    /// compares both values, so each distinct pair gives one monthly row. A group is dropped only
    /// when all five sums are zero. For example, PeopleCount +2 and -2 with no money gives no row.
    /// </summary>
    private void AggregateVisitors(IReadOnlyList<Closing> dailyClosings)
    {
        var grouped = dailyClosings
            .SelectMany(c => c.Visitors)
            .GroupBy(v => new { v.Type, v.MembershipCategoryId })
            .Select(g => (
                monthly: new MonthlyClosingVisitor
                {
                    Type = g.Key.Type,
                    MembershipCategoryId = g.Key.MembershipCategoryId,
                    PeopleCount = g.Sum(v => v.PeopleCount),
                    DepositAmount = g.Sum(v => v.DepositAmount),
                    DepositTaxAmount = g.Sum(v => v.DepositTaxAmount),
                    DiscountAmount = g.Sum(v => v.DiscountAmount),
                    PointTotal = g.Sum(v => v.PointTotal)
                },
                sources: g.ToList()
            ))
            .Where(x => x.monthly.PeopleCount != 0
                     || x.monthly.DepositAmount != 0
                     || x.monthly.DepositTaxAmount != 0
                     || x.monthly.DiscountAmount != 0
                     || x.monthly.PointTotal != 0)
            .ToList();

        // The old monthly visitor rows are removed from the collection and replaced by the freshly
        // grouped ones.
        Visitors.Clear();
        foreach (var (monthly, sources) in grouped)
        {
            // Each daily row is linked to the monthly row it fed; rows of a dropped all-zero group
            // get no link.
            foreach (var source in sources)
                monthly.ClosingVisitors.Add(source);

            Visitors.Add(monthly);
        }
    }

    /// <summary>
    /// Groups on SaleItemId, so all rows with a null SaleItemId form one group. The keep test
    /// checks only Quantity, Amount and TaxAmount. A group whose only non-zero sums are discount,
    /// credit card or on-account amounts, such as DiscountAmount 50 with the rest 0, is dropped.
    /// </summary>
    private void AggregateSalesBySaleItem(IReadOnlyList<Closing> dailyClosings)
    {
        var grouped = dailyClosings
            .SelectMany(c => c.SalesBySaleItem)
            .GroupBy(s => s.SaleItemId)
            .Select(g => (
                monthly: new MonthlyClosingSaleBySaleItem
                {
                    SaleItemId = g.Key,
                    Quantity = g.Sum(s => s.Quantity),
                    Amount = g.Sum(s => s.Amount),
                    TaxAmount = g.Sum(s => s.TaxAmount),
                    DiscountAmount = g.Sum(s => s.DiscountAmount),
                    CreditCardAmount = g.Sum(s => s.CreditCardAmount),
                    OnAccountAmount = g.Sum(s => s.OnAccountAmount)
                },
                sources: g.ToList()
            ))
            .Where(x => x.monthly.Quantity != 0
                     || x.monthly.Amount != 0
                     || x.monthly.TaxAmount != 0)
            .ToList();

        SalesBySaleItem.Clear();
        foreach (var (monthly, sources) in grouped)
        {
            foreach (var source in sources)
                monthly.ClosingSaleBySaleItems.Add(source);

            SalesBySaleItem.Add(monthly);
        }
    }

    /// <summary>
    /// Groups point usage on SaleItemId in the same way. A group is kept if any of Quantity, Point,
    /// PremiumPoint or Mileage sums to non-zero.
    /// </summary>
    private void AggregatePointUsagesBySaleItem(IReadOnlyList<Closing> dailyClosings)
    {
        var grouped = dailyClosings
            .SelectMany(c => c.PointUsagesBySaleItem)
            .GroupBy(p => p.SaleItemId)
            .Select(g => (
                monthly: new MonthlyClosingPointUsageBySaleItem
                {
                    SaleItemId = g.Key,
                    Quantity = g.Sum(p => p.Quantity),
                    Point = g.Sum(p => p.Point),
                    PremiumPoint = g.Sum(p => p.PremiumPoint),
                    Mileage = g.Sum(p => p.Mileage)
                },
                sources: g.ToList()
            ))
            .Where(x => x.monthly.Quantity != 0
                     || x.monthly.Point != 0
                     || x.monthly.PremiumPoint != 0
                     || x.monthly.Mileage != 0)
            .ToList();

        // The replaced rows leave the collection, and the daily sources are linked just as for
        // visitors and sales.
        PointUsagesBySaleItem.Clear();
        foreach (var (monthly, sources) in grouped)
        {
            foreach (var source in sources)
                monthly.ClosingPointUsageBySaleItems.Add(source);

            PointUsagesBySaleItem.Add(monthly);
        }
    }
}
