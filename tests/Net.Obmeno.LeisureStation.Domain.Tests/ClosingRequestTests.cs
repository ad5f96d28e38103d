/*
 * Tests that closing requests map onto Closing, MonthlyClosing and YearlyClosing entities and
 * their child rows, that a new closing response starts empty, and that the closing, mileage refund
 * and deposit search queries filter and page as expected. Write requests turn zero or negative ids
 * into null and missing amounts into zero. The string dates of an update request are parsed, and
 * an unparseable date throws.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Queries;
using Net.Obmeno.LeisureStation.Domain.Requests;
using Net.Obmeno.LeisureStation.Domain.Responses;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class ClosingRequestTests
{
    [Fact]
    public void A_store_request_builds_the_closing_with_its_children()
    {
        // The numeric ClosingType 9 comes out as OperationStart, and the child rows use a zero
        // category and a negative sale item id to show how non-positive ids map.
        var request = new StoreClosingRequest
        {
            FacilityId = 1, ClosingType = 9, StaffId = 3, LoanAmount = 50000, Weather = "晴れ", CashAmount = 5430, CreditAmount = 10000,
            MemberCount = 2, PointBalance = 34900, TotalSalesAmount = 16980, TotalTaxAmount = null,
            CashTerminalClosings = [new CashTerminalClosingWriteRequest { CashTerminalId = 4, ThousandYenBillCount = 2, LoanAmount = 1000 }],
            Visitors = [new ClosingVisitorWriteRequest { Type = VisitorType.Member, MembershipCategoryId = 0, PeopleCount = 3 }],
            SalesBySaleItem = [new ClosingSaleBySaleItemWriteRequest { SaleItemId = -1, Quantity = 2, Amount = 1100 }],
            PointUsagesBySaleItem = [new ClosingPointUsageBySaleItemWriteRequest { SaleItemId = 7, Point = 360 }],
        };
        var executedAt = new DateTime(2025, 4, 11, 12, 0, 0, DateTimeKind.Utc);

        // The closing date and execution time come from the arguments, not from the request.
        Closing closing = request.ToClosing(new DateOnly(2025, 4, 11), executedAt);

        Assert.Equal((executedAt, new DateOnly(2025, 4, 11), ClosingType.OperationStart, 1, 3, "晴れ"),
            (closing.ExecutedAt, closing.ClosingOn, closing.ClosingType, closing.FacilityId, closing.StaffId, closing.Weather));
        Assert.Equal((50000m, 5430m, 10000m, 2, 34900m, 16980m, (decimal?)null),
            (closing.LoanAmount, closing.CashAmount, closing.CreditAmount, closing.MemberCount, closing.PointBalance, closing.TotalSalesAmount, closing.TotalTaxAmount));
        // The terminal child computes its balance from 2 × 1000 = 2000 and its discrepancy 2000 −
        // 1000 = 1000.
        Assert.Equal((4, 2000m, 1000m), closing.CashTerminalClosings.Select(c => (c.CashTerminalId, c.Balance, c.DiscrepancyAmount)).Single());
        // MembershipCategoryId 0 becomes null.
        Assert.Equal(((int?)null, 3), closing.Visitors.Select(v => (v.MembershipCategoryId, v.PeopleCount)).Single());
        // SaleItemId −1 becomes null, while the positive id 7 in the point usage row is kept.
        Assert.Equal(((int?)null, 2, 1100m), closing.SalesBySaleItem.Select(s => (s.SaleItemId, s.Quantity, s.Amount)).Single());
        Assert.Equal(((int?)7, 360m), closing.PointUsagesBySaleItem.Select(p => (p.SaleItemId, p.Point)).Single());

        // A missing or zero FacilityId throws InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => new StoreClosingRequest().ToClosing(new DateOnly(2025, 4, 11), executedAt));
        Assert.Throws<InvalidOperationException>(() => new StoreClosingRequest { FacilityId = 0 }.ToClosing(new DateOnly(2025, 4, 11), executedAt));
    }

    [Fact]
    public void An_update_request_parses_its_dates_and_drops_a_zero_staff()
    {
        // DiscountCount 4 is absent from the first request, so it shows which fields are left
        // alone.
        var target = new Closing { StaffId = 5, DiscountCount = 4, ExecutedAt = new DateTime(2000, 1, 1) };
        var request = new UpdateClosingRequest
        {
            ClosingOn = "2025-04-11", ClosingType = 0, StaffId = 0, CashAmount = 10, TotalSalesAmount = 30, TotalTaxAmount = null,
            ExecutedAt = "2025-04-11T22:00:00",
        };

        request.ApplyScalarsTo(target);

        // ClosingType 0 maps to Normal, StaffId 0 becomes null and DiscountCount stays 4.
        Assert.Equal((new DateOnly(2025, 4, 11), ClosingType.Normal, (int?)null, 10m, 30m, (decimal?)null, 4),
            (target.ClosingOn, target.ClosingType, target.StaffId, target.CashAmount, target.TotalSalesAmount, target.TotalTaxAmount, target.DiscountCount));
        // The execution time string is parsed and marked as UTC.
        Assert.Equal((new DateTime(2025, 4, 11, 22, 0, 0), DateTimeKind.Utc), (target.ExecutedAt, target.ExecutedAt.Kind));

        // A request without ExecutedAt keeps the earlier time, while StaffId 8 and DiscountCount 1
        // overwrite.
        new UpdateClosingRequest { ClosingOn = "2025-04-12", StaffId = 8, DiscountCount = 1 }.ApplyScalarsTo(target);
        Assert.Equal((8, 1, new DateTime(2025, 4, 11, 22, 0, 0)), (target.StaffId, target.DiscountCount, target.ExecutedAt));

        // An unparseable ClosingOn throws InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => new UpdateClosingRequest { ClosingOn = "11th April" }.ApplyScalarsTo(target));
    }

    [Fact]
    public void Monthly_and_yearly_update_requests_overwrite_the_totals()
    {
        var monthly = new MonthlyClosing { Year = 2025, Month = 4, CashAmount = 1 };
        // Year and Month are kept while the totals are overwritten.
        new UpdateMonthlyClosingRequest { CashAmount = 300, BallLaunched = 20, TotalDiscountAmount = 10, MileagePointBalance = 7 }.ApplyScalarsTo(monthly);
        Assert.Equal((2025, 4, 300m, 20, 10m, 7m), (monthly.Year, monthly.Month, monthly.CashAmount, monthly.BallLaunched, monthly.TotalDiscountAmount, monthly.MileagePointBalance));

        var yearly = new YearlyClosing { FiscalYear = 2025, CashAmount = 1 };
        // A null CashAmount in the request overwrites the existing 1 with null.
        new UpdateYearlyClosingRequest { CashAmount = null, MemberCount = 3, PointBalance = 900 }.ApplyScalarsTo(yearly);
        Assert.Equal((2025, (decimal?)null, 3, 900m), (yearly.FiscalYear, yearly.CashAmount, yearly.MemberCount, yearly.PointBalance));
    }

    [Fact]
    public void Monthly_and_yearly_row_requests_default_missing_amounts_to_zero()
    {
        // SaleItemId 0 becomes null, and tax, card and on-account amounts default to zero.
        MonthlyClosingSaleBySaleItem monthlySale = new MonthlyClosingSaleBySaleItemWriteRequest { SaleItemId = 0, Quantity = 2, Amount = 1100 }.ToEntity();
        Assert.Equal(((int?)null, 2, 1100m, 0m, 0m, 0m), (monthlySale.SaleItemId, monthlySale.Quantity, monthlySale.Amount, monthlySale.TaxAmount, monthlySale.CreditCardAmount, monthlySale.OnAccountAmount));
        MonthlyClosingVisitor monthlyVisitor = new MonthlyClosingVisitorWriteRequest { MembershipCategoryId = 10, PeopleCount = 1 }.ToEntity();
        Assert.Equal((10, 1, 0m, 0m, 0m, 0), (monthlyVisitor.MembershipCategoryId, monthlyVisitor.PeopleCount, monthlyVisitor.DepositAmount, monthlyVisitor.DepositTaxAmount, monthlyVisitor.DiscountAmount, monthlyVisitor.PointTotal));

        YearlyClosingSaleBySaleItem yearlySale = new YearlyClosingSaleBySaleItemWriteRequest { SaleItemId = 1, TaxAmount = 50 }.ToEntity();
        Assert.Equal((1, 0m, 50m, 0m, 0m), (yearlySale.SaleItemId, yearlySale.Amount, yearlySale.TaxAmount, yearlySale.CreditCardAmount, yearlySale.OnAccountAmount));
        // The negative category id −2 becomes null and the missing deposit amount is zero.
        YearlyClosingVisitor yearlyVisitor = new YearlyClosingVisitorWriteRequest { Type = VisitorType.Visitor, MembershipCategoryId = -2, PointTotal = 5 }.ToEntity();
        Assert.Equal((VisitorType.Visitor, (int?)null, 0m, 5), (yearlyVisitor.Type, yearlyVisitor.MembershipCategoryId, yearlyVisitor.DepositAmount, yearlyVisitor.PointTotal));
    }

    [Fact]
    public void A_new_closing_starts_empty()
    {
        var executedAt = new DateTime(2025, 4, 11, 12, 0, 0, DateTimeKind.Utc);
        NewClosingResponse defaults = NewClosingResponse.CreateDefaults(executedAt);

        // The defaults compare by value to a response holding only ExecutedAt.
        Assert.Equal(new NewClosingResponse { ExecutedAt = executedAt }, defaults);
        Assert.Equal(new CashTerminalDenominationCountsResponse(), defaults.StorageDenominationCounts);
        // ClosingOn and CashAmount are null, while Balance and TotalSalesAmount are zero.
        Assert.Equal((null, 0m, 0, null), (defaults.ClosingOn, defaults.Balance, defaults.TotalSalesAmount, defaults.CashAmount));
    }

    [Fact]
    public void Closing_searches_filter_by_facility_and_inclusive_bounds()
    {
        List<Closing> closings =
        [
            new() { Id = 1, FacilityId = 1, ClosingOn = new DateOnly(2025, 4, 9) },
            new() { Id = 2, FacilityId = 1, ClosingOn = new DateOnly(2025, 4, 10) },
            new() { Id = 3, FacilityId = 1, ClosingOn = new DateOnly(2025, 4, 11), ClosingType = ClosingType.OperationStart },
            new() { Id = 4, FacilityId = 1, ClosingOn = new DateOnly(2025, 4, 12) },
            new() { Id = 5, FacilityId = 2, ClosingOn = new DateOnly(2025, 4, 10) },
            new() { Id = 6, FacilityId = 1, ClosingOn = null },
        ];

        // Both bounds are inclusive: ids 2 and 3 fall on the edges, id 5 is another facility and
        // id 6 has no date.
        var query = new ClosingSearchQuery { FacilityId = 1, ClosingOnFrom = new DateOnly(2025, 4, 10), ClosingOnTo = new DateOnly(2025, 4, 11) };
        Assert.Equal([2, 3], query.Apply(closings.AsQueryable()).Select(c => c.Id));
        Assert.Equal([3], new ClosingSearchQuery { ClosingType = ClosingType.OperationStart }.Apply(closings.AsQueryable()).Select(c => c.Id));
        // An empty query applies no filter, so even the closing without a date is returned.
        Assert.Equal(6, new ClosingSearchQuery().Apply(closings.AsQueryable()).Count());

        List<MonthlyClosing> months = [new() { Id = 1, FacilityId = 1, Year = 2023 }, new() { Id = 2, FacilityId = 1, Year = 2024 }, new() { Id = 3, FacilityId = 1, Year = 2025 }, new() { Id = 4, FacilityId = 2, Year = 2024 }, new() { Id = 5, FacilityId = 1, Year = 2026 }];
        // Year bounds are inclusive at both ends, and facility 2 is excluded.
        Assert.Equal([2, 3], new MonthlyClosingSearchQuery { FacilityId = 1, YearFrom = 2024, YearTo = 2025 }.Apply(months.AsQueryable()).Select(m => m.Id));

        List<YearlyClosing> years = [new() { Id = 1, FacilityId = 1, FiscalYear = 2023 }, new() { Id = 2, FacilityId = 1, FiscalYear = 2024 }, new() { Id = 3, FacilityId = 1, FiscalYear = 2025 }, new() { Id = 4, FacilityId = 2, FiscalYear = 2024 }, new() { Id = 5, FacilityId = 1, FiscalYear = 2026 }];
        Assert.Equal([2, 3], new YearlyClosingSearchQuery { FacilityId = 1, FiscalYearFrom = 2024, FiscalYearTo = 2025 }.Apply(years.AsQueryable()).Select(y => y.Id));
    }

    [Fact]
    public void Mileage_refund_search_filters_by_member_and_inclusive_times()
    {
        var from = new DateTime(2025, 4, 10, 9, 0, 0);
        List<MileageRefundHistory> histories =
        [
            new() { Id = 1, MemberId = 1, ExecutedAt = from.AddSeconds(-1) },
            new() { Id = 2, MemberId = 1, ExecutedAt = from },
            new() { Id = 3, MemberId = 1, ExecutedAt = from.AddDays(1) },
            new() { Id = 4, MemberId = 1, ExecutedAt = from.AddDays(1).AddSeconds(1) },
            new() { Id = 5, MemberId = 2, ExecutedAt = from },
        ];

        // One second before the lower bound or after the upper bound is excluded, while the bounds
        // themselves are included.
        var query = new MileageRefundHistorySearchQuery { MemberId = 1, ExecutedAtFrom = from, ExecutedAtTo = from.AddDays(1) };
        Assert.Equal([2, 3], query.Apply(histories.AsQueryable()).Select(h => h.Id));
        // An empty query returns every history in its original order.
        Assert.Equal([1, 2, 3, 4, 5], new MileageRefundHistorySearchQuery().Apply(histories.AsQueryable()).Select(h => h.Id));
    }

    [Fact]
    public void A_deposit_search_sorts_newest_first_and_checks_its_paging()
    {
        var query = new DepositSearchQuery();
        // Defaults sort by depositedAt newest first, page 1 of 10.
        Assert.Equal(("depositedAt", true, 1, 10), (query.SortBy, query.SortDescending, query.PageNumber, query.PageSize));
        Assert.True(query.IsValid(out _));

        // A zero page size is invalid with its own message.
        Assert.False(new DepositSearchQuery { PageSize = 0 }.IsValid(out string message));
        Assert.Equal("Page size must be greater than 0", message);
    }
}
