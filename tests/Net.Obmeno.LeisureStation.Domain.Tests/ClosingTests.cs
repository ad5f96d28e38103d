/*
 * Exercises the closing models: the cash portion and countability of single deposits, the daily
 * Closing.Calculate over deposits, orders, memberships, sale items and IC cards, the roll-up of
 * daily closings into MonthlyClosing and of months into YearlyClosing, and the fiscal-year
 * helpers. Every deposit and order sits on one fixed closing day, so each total can be traced by
 * hand from the inputs. The monthly and yearly tests pass their inputs out of period order, which
 * shows that the carried balances come from the latest period and not from list position.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using static Net.Obmeno.LeisureStation.Domain.Tests.SampleSaleItems;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class ClosingTests
{
    /// <summary>
    /// Every deposit shares this timestamp, so all of them fall on the closing day On that the
    /// daily test closes.
    /// </summary>
    private static readonly DateTime Day = new(2025, 4, 11, 21, 0, 0);
    private static readonly DateOnly On = DateOnly.FromDateTime(Day);

    /// <summary>
    /// Defaults to a paid payment. Tests override the kind or status to check refunds and the
    /// statuses that closings leave out.
    /// </summary>
    private static Deposit Deposit(int? memberId, PaymentMethod method, decimal amount, DepositTransactionKind kind = DepositTransactionKind.Payment,
        DepositStatus status = DepositStatus.Paid) =>
        new() { MemberId = memberId, PaymentMethod = method, Amount = amount, TransactionKind = kind, Status = status, DepositedAt = Day, RecordingOn = Day };

    /// <summary>
    /// Builds an order line with a fixed name and zero tax by default. saleItemId may be an id that
    /// is not among the known sale items.
    /// </summary>
    private static OrderItem Line(int orderId, int? saleItemId, int quantity, decimal amount, decimal tax = 0) =>
        new() { OrderId = orderId, SaleItemId = saleItemId, SaleItemName = "x", Quantity = quantity, Amount = amount, TaxAmount = tax };

    /// <summary>
    /// Only the expiration varies: the target period start is fixed and its end equals the
    /// expiration.
    /// </summary>
    private static Membership Membership(int id, int memberId, int categoryId, DateOnly expiration) =>
        new() { Id = id, MemberId = memberId, MembershipCategoryId = categoryId, TargetPeriodStartDate = new DateOnly(2024, 4, 1), TargetPeriodEndDate = expiration, ExpirationDate = expiration };

    [Fact]
    public void Deposit_cash_portions_leave_out_credit_and_gift_certificates()
    {
        // The cash portion is the amount minus its credit and gift certificate parts: 5000 − 2000
        // − 1000 = 2000. For a paid deposit, both closing portions agree with it.
        Deposit cash = Deposit(1, PaymentMethod.Cash, 5000);
        cash.CreditAmount = 2000;
        cash.GiftCertificateAmount = 1000;
        Assert.Equal((2000m, 2000m, 2000m), (cash.CashAmount, cash.GetSignedCashPortionForTerminalClosing(), cash.GetPaymentCashPortionForFacilityClosing()));

        // A refund counts negatively at the terminal (−3000) but adds nothing to the facility's
        // payment cash.
        Deposit refund = Deposit(1, PaymentMethod.Cash, 3000, DepositTransactionKind.Refund);
        Assert.Equal((-3000m, 0m), (refund.GetSignedCashPortionForTerminalClosing(), refund.GetPaymentCashPortionForFacilityClosing()));

        // When credit exceeds the amount, CashAmount goes negative (1000 − 1500 = −500), while
        // both closing portions stay at zero.
        Deposit overpaid = Deposit(1, PaymentMethod.Cash, 1000);
        overpaid.CreditAmount = 1500;
        Assert.Equal((-500m, 0m, 0m), (overpaid.CashAmount, overpaid.GetSignedCashPortionForTerminalClosing(), overpaid.GetPaymentCashPortionForFacilityClosing()));

        // A card deposit without a credit split still has no cash portion.
        Deposit card = Deposit(1, PaymentMethod.CreditCard, 4000);
        Assert.Equal((0m, 0m, 0m), (card.CashAmount, card.GetSignedCashPortionForTerminalClosing(), card.GetPaymentCashPortionForFacilityClosing()));

        // Only Paid and Pending deposits count. Cancelled and Refunded deposits are left out of
        // closings.
        Assert.Equal([false, true, false, true], new[] { DepositStatus.Cancelled, DepositStatus.Paid, DepositStatus.Refunded, DepositStatus.Pending }
            .Select(s => Deposit(1, PaymentMethod.Cash, 1, status: s).IsCountableForClosing()));
    }

    [Fact]
    public void The_daily_closing_totals_the_days_payments_balances_visitors_and_items()
    {
        Deposit cashDeposit = Deposit(1, PaymentMethod.Cash, 5000);
        cashDeposit.GiftCertificateAmount = 1000;
        cashDeposit.Tax = 454;
        cashDeposit.Point = 5500;
        Deposit cardDeposit = Deposit(2, PaymentMethod.CreditCard, 10000);
        cardDeposit.CreditAmount = 10000;
        cardDeposit.Tax = 909;
        cardDeposit.DiscountAmount = 500;
        cardDeposit.Point = 10000;
        cardDeposit.PremiumPoint = 1000;
        cardDeposit.Mileage = 50;
        // This deposit is cancelled, so its 3000 amount and 3000 points must not reach any total
        // or balance.
        Deposit cancelled = Deposit(3, PaymentMethod.Cash, 3000, status: DepositStatus.Cancelled);
        cancelled.Point = 3000;

        // Its 143 discount is spread over the lines by amount: 1100/1430 × 143 = 110 and 330/1430
        // × 143 = 33.
        var cashOrder = new Order
        {
            Id = 1, MemberId = 1, Status = OrderStatus.Paid, PaymentMethod = PaymentMethod.Cash, Amount = 1430, DiscountAmount = 143, IssuedMileage = 13,
            OrderItems = [Line(1, 1, 2, 1100, 100), Line(1, 2, 1, 330, 30)],
        };
        // This order is paid with points, so it adds to no payment total. Its 600 points and 400
        // premium points feed the balances and the point usage rows.
        var chargedOrder = new Order
        {
            Id = 2, MemberId = 2, Status = OrderStatus.Paid, PaymentMethod = PaymentMethod.Charged, Amount = 1000, UsedPoint = 600, UsedPremiumPoint = 400,
            OrderItems = [Line(2, 3, 1, 600), Line(2, 99, 1, 400)],
        };
        // It has no member id, so it becomes the single Visitor row, and its 550 counts as
        // on-account.
        var visitorOrder = new Order { Id = 4, Status = OrderStatus.Paid, IsDeleted = null, PaymentMethod = PaymentMethod.OnAccount, Amount = 550, OrderItems = [Line(4, 1, 1, 550, 50)] };
        // The pending order and the deleted order below are excluded: neither 9999 nor 777 shows
        // up in any total.
        var pendingOrder = new Order { Id = 3, MemberId = 1, Status = OrderStatus.Pending, PaymentMethod = PaymentMethod.Cash, Amount = 9999, OrderItems = [Line(3, 1, 9, 9999)] };
        var deletedOrder = new Order { Id = 5, MemberId = 1, Status = OrderStatus.Paid, IsDeleted = true, PaymentMethod = PaymentMethod.Cash, Amount = 777 };

        // Member 1's category 11 expired before the closing day, so the visit counts under the
        // still-valid category 10.
        List<Membership> memberships =
        [
            Membership(1, 1, 11, new DateOnly(2025, 3, 31)),
            Membership(2, 1, 10, new DateOnly(2026, 3, 31)),
            Membership(3, 2, 20, new DateOnly(2026, 3, 31)),
        ];
        // The point, premium and mileage balances carry forward from this previous closing.
        var previous = new Closing { PointBalance = 20000, PremiumPointBalance = 3000, MileagePointBalance = 700 };
        // Card A is issued on the closing day and card B the day before.
        List<IcCard> cards = [new() { SerialNumber = "A", IssuedOn = Day.Date.AddHours(10) }, new() { SerialNumber = "B", IssuedOn = Day.Date.AddDays(-1) }];

        var closing = new Closing { ExecutedAt = Day.AddDays(1), ClosingOn = On };
        closing.Calculate([cashDeposit, cardDeposit, cancelled], [cashOrder, chargedOrder, visitorOrder, pendingOrder, deletedOrder], previous, memberships,
            [Beer(), Coffee(), Towel()], cards);

        // Cash 5430 is the cash deposit's 5000 minus its 1000 gift certificate, plus the 1430 cash
        // order. The total 16980 = 5430 + 10000 credit + 550 on-account + 1000 gift certificates;
        // the charged order adds nothing.
        Assert.Equal((5430m, 10000m, 550m, 1000m, 16980m),
            (closing.CashAmount, closing.CreditAmount, closing.OnAccountAmount, closing.GiftCertificateAmount, closing.TotalSalesAmount));
        // 643 = the card deposit's 500 + the cash order's 143, taken from two discounted records.
        Assert.Equal((643m, 2), (closing.TotalDiscountAmount, closing.DiscountCount));
        // Points 20000 + 5500 + 10000 − 600 = 34900; premium 3000 + 1000 − 400 = 3600; mileage 700
        // + 50 + 13 = 763.
        Assert.Equal((34900m, 3600m, 763m), (closing.PointBalance, closing.PremiumPointBalance, closing.MileagePointBalance));
        // For this input only card A was issued on the closing day, and the member count is 1.
        Assert.Equal(1, closing.MemberCount);

        // Rows are keyed by visitor type and membership category. The Visitor row has a null
        // category.
        var visitors = closing.Visitors.ToDictionary(v => (v.Type, v.MembershipCategoryId));
        Assert.Equal((1, 5000m, 454m, 0m, 5500), Row(visitors[(VisitorType.Member, 10)]));
        Assert.Equal((1, 10000m, 909m, 500m, 10000), Row(visitors[(VisitorType.Member, 20)]));
        Assert.Equal((1, 0m, 0m, 0m, 0), Row(visitors[(VisitorType.Visitor, null)]));
        Assert.DoesNotContain((VisitorType.Member, 11), visitors.Keys);

        // Item 1 merges the cash order's 2 units with the visitor order's 1 unit (1100 + 550 =
        // 1650, of which 550 is on-account, and tax 100 + 50). The charged order's lines create no
        // sales rows.
        Assert.Equal(
            [(1, 3, 1650m, 150m, 110m, 0m, 550m), (2, 1, 330m, 30m, 33m, 0m, 0m)],
            closing.SalesBySaleItem.OrderBy(s => s.SaleItemId)
                .Select(s => (s.SaleItemId, s.Quantity, s.Amount, s.TaxAmount, s.DiscountAmount, s.CreditCardAmount, s.OnAccountAmount)));
        // Each order item is linked to the very aggregate row it was counted in.
        Assert.Same(closing.SalesBySaleItem.First(s => s.SaleItemId == 1), cashOrder.OrderItems.First().ClosingSaleBySaleItem);

        // The charged order's points are split by line amount. Item 3's 600 gets 360 points and
        // 240 premium points. Item 99's 400 gets 240 and 160, reported under a null sale item id.
        Assert.Equal(
            [((int?)null, 1, 240m, 160m), (3, 1, 360m, 240m)],
            closing.PointUsagesBySaleItem.OrderBy(p => p.SaleItemId ?? 0).Select(p => (p.SaleItemId, p.Quantity, p.Point, p.PremiumPoint)));
        Assert.Same(closing.PointUsagesBySaleItem.Single(p => p.SaleItemId is null), chargedOrder.OrderItems.Last().ClosingPointUsageBySaleItem);

        var discounted = new Order { Id = 6, PaymentMethod = PaymentMethod.Charged, UsedPoint = 1300, OrderItems = [Line(6, 1, 1, 1000), Line(6, 2, 1, -200), Line(6, 3, 1, 500)] };
        // A negative line gets no points, and the 1300 is shared by the positive lines in
        // proportion to their 1500 total: 1300 × 1000/1500 = 866.67 and 1300 × 500/1500 = 433.33,
        // rounded to cents.
        Assert.Equal([866.67m, 0m, 433.33m],
            ClosingPointUsageBySaleItem.BuildList([discounted], new HashSet<int> { 1, 2, 3 }).OrderBy(p => p.SaleItemId).Select(p => p.Point));
    }

    /// <summary>
    /// Flattens the visitor row fields that the daily test compares.
    /// </summary>
    private static (int, decimal, decimal, decimal, int) Row(ClosingVisitor v) =>
        (v.PeopleCount, v.DepositAmount, v.DepositTaxAmount, v.DiscountAmount, v.PointTotal);

    [Fact]
    public void A_card_payment_and_its_refund_cancel_out()
    {
        Deposit payment = Deposit(1, PaymentMethod.CreditCard, 2000);
        payment.CreditAmount = 2000;
        Deposit refund = Deposit(1, PaymentMethod.CreditCard, 2000, DepositTransactionKind.Refund);
        refund.CreditAmount = 2000;
        var closing = new Closing();

        // A payment and a refund of the same 2000 credit net to zero, so no discount count is left
        // either.
        closing.CalculateAmount([payment, refund], []);

        Assert.Equal((0m, 0m, 0m, 0m, 0m), (closing.CashAmount, closing.CreditAmount, closing.OnAccountAmount, closing.GiftCertificateAmount, closing.TotalSalesAmount));
        Assert.Equal((0m, 0), (closing.TotalDiscountAmount, closing.DiscountCount));
    }

    [Fact]
    public void Balances_start_from_zero_without_a_previous_closing()
    {
        Deposit deposit = Deposit(1, PaymentMethod.Cash, 100);
        deposit.Point = 100;
        deposit.PremiumPoint = 10;
        deposit.Mileage = 5;
        var charged = new Order { PaymentMethod = PaymentMethod.Charged, UsedPoint = 30, UsedPremiumPoint = 4, IssuedMileage = 2 };
        var cash = new Order { PaymentMethod = PaymentMethod.Cash, UsedPoint = 1000, IssuedMileage = 3 };
        Deposit refund = Deposit(1, PaymentMethod.Cash, 50, DepositTransactionKind.Refund);
        refund.Point = 40;
        var closing = new Closing();

        // A null previous closing makes the balances start from zero. Points are 100 − 30 = 70,
        // because the refund's 40 points and the cash order's 1000 used points leave them
        // unchanged. Premium is 10 − 4 = 6. Mileage is 5 + 2 + 3 = 10, counting both orders.
        closing.CalculateBalances(null!, [deposit, refund], [charged, cash]);

        Assert.Equal((70m, 6m, 10m), (closing.PointBalance, closing.PremiumPointBalance, closing.MileagePointBalance));
    }

    /// <summary>
    /// Fixes the ball count at 10, the discount at 5 and the mileage at 7, and sets premium points
    /// to a tenth of points, so the monthly sums are easy to predict.
    /// </summary>
    private static Closing Daily(DateOnly on, decimal cash, decimal? credit, decimal points, int members)
    {
        var closing = new Closing { ClosingOn = on, CashAmount = cash, CreditAmount = credit, TotalSalesAmount = cash + (credit ?? 0), MemberCount = members, BallLaunched = 10, PointBalance = points, PremiumPointBalance = points / 10, MileagePointBalance = 7 };
        closing.TotalDiscountAmount = 5;
        return closing;
    }

    [Fact]
    public void The_monthly_closing_sums_the_days_and_keeps_the_latest_balances()
    {
        Closing first = Daily(new DateOnly(2025, 4, 10), 100, 50, 1000, 1);
        first.Visitors.Add(new ClosingVisitor { Type = VisitorType.Member, MembershipCategoryId = 10, PeopleCount = 1, DepositAmount = 500 });
        first.SalesBySaleItem.Add(new ClosingSaleBySaleItem { SaleItemId = 1, Quantity = 2, Amount = 1100, TaxAmount = 100 });
        first.PointUsagesBySaleItem.Add(new ClosingPointUsageBySaleItem { SaleItemId = 3, Quantity = 1, Point = 10 });
        Closing second = Daily(new DateOnly(2025, 4, 11), 200, null, 1200, 2);
        second.Visitors.Add(new ClosingVisitor { Type = VisitorType.Member, MembershipCategoryId = 10, PeopleCount = 2, DepositAmount = 300 });
        second.Visitors.Add(new ClosingVisitor { Type = VisitorType.Visitor, PeopleCount = 1 });
        // This SystemIntegration row has no people, and it does not appear among the monthly
        // visitor rows.
        second.Visitors.Add(new ClosingVisitor { Type = VisitorType.SystemIntegration });
        second.SalesBySaleItem.Add(new ClosingSaleBySaleItem { SaleItemId = 1, Quantity = 1, Amount = 550, TaxAmount = 50, OnAccountAmount = 550 });
        second.SalesBySaleItem.Add(new ClosingSaleBySaleItem { SaleItemId = 2, Quantity = 1, Amount = 330, TaxAmount = 30 });
        second.PointUsagesBySaleItem.Add(new ClosingPointUsageBySaleItem { SaleItemId = 3, Quantity = 2, Point = 20, PremiumPoint = 5 });

        var monthly = new MonthlyClosing { Year = 2025, Month = 4 };
        // Days are passed newest first, yet the balances still come from the latest ClosingOn.
        monthly.Aggregate([second, first]);

        // Credit 50 treats the second day's null as zero. The total is 150 + 200 = 350. Discounts,
        // members and balls are summed: 5 + 5, 1 + 2 and 10 + 10.
        Assert.Equal((300m, 50m, 350m, 10m, 3, 20), (monthly.CashAmount, monthly.CreditAmount, monthly.TotalSalesAmount, monthly.TotalDiscountAmount, monthly.MemberCount, monthly.BallLaunched));
        Assert.Equal((1200m, 120m, 7m), (monthly.PointBalance, monthly.PremiumPointBalance, monthly.MileagePointBalance));
        // Category 10 sums people 1 + 2 = 3 and deposits 500 + 300 = 800. The member row keeps
        // links to both daily rows.
        Assert.Equal([(VisitorType.Member, 10, 3, 800m), (VisitorType.Visitor, (int?)null, 1, 0m)],
            monthly.Visitors.OrderBy(v => v.Type).Select(v => (v.Type, v.MembershipCategoryId, v.PeopleCount, v.DepositAmount)));
        Assert.Equal(2, monthly.Visitors.First().ClosingVisitors.Count);
        // Item 1 adds both days (2 + 1 units, 1100 + 550), and only the second day's 550 is
        // on-account.
        Assert.Equal([(1, 3, 1650m, 150m, 550m), (2, 1, 330m, 30m, 0m)],
            monthly.SalesBySaleItem.OrderBy(s => s.SaleItemId).Select(s => (s.SaleItemId, s.Quantity, s.Amount, s.TaxAmount, s.OnAccountAmount)));
        // Point usage rows for the same item merge: quantity 1 + 2, points 10 + 20.
        Assert.Equal((3, 3, 30m, 5m), monthly.PointUsagesBySaleItem.Select(p => (p.SaleItemId, p.Quantity, p.Point, p.PremiumPoint)).Single());
        Assert.Equal(2, monthly.Closings.Count);
    }

    [Fact]
    public void The_yearly_closing_sums_the_months_and_keeps_the_last_months_balances()
    {
        // March of the following calendar year is the last month of fiscal year 2025, so its
        // balances win even though April is listed after it.
        var march = new MonthlyClosing { Year = 2026, Month = 3, CashAmount = 200, TotalSalesAmount = 200, MemberCount = 2, PointBalance = 900, MileagePointBalance = 9 };
        march.Visitors.Add(new MonthlyClosingVisitor { Type = VisitorType.Member, MembershipCategoryId = 10, PeopleCount = 2, PointTotal = 30 });
        march.SalesBySaleItem.Add(new MonthlyClosingSaleBySaleItem { SaleItemId = 1, Quantity = 1, Amount = 550, TaxAmount = 50 });
        march.PointUsagesBySaleItem.Add(new MonthlyClosingPointUsageBySaleItem { SaleItemId = null, Quantity = 1, Point = 40 });
        var april = new MonthlyClosing { Year = 2025, Month = 4, CashAmount = 100, CreditAmount = 70, TotalSalesAmount = 170, MemberCount = 1, PointBalance = 500, MileagePointBalance = 5 };
        april.Visitors.Add(new MonthlyClosingVisitor { Type = VisitorType.Member, MembershipCategoryId = 10, PeopleCount = 1, PointTotal = 10 });
        // An empty visitor row, which does not appear in the yearly result.
        april.Visitors.Add(new MonthlyClosingVisitor { Type = VisitorType.Visitor });
        april.SalesBySaleItem.Add(new MonthlyClosingSaleBySaleItem { SaleItemId = 1, Quantity = 2, Amount = 1100, TaxAmount = 100 });

        var yearly = new YearlyClosing { FiscalYear = 2025 };
        yearly.Aggregate([march, april]);

        // Credit 70 comes from April alone. Cash is 100 + 200, and members are 1 + 2.
        Assert.Equal((300m, 70m, 0m, 370m, 3), (yearly.CashAmount, yearly.CreditAmount, yearly.OnAccountAmount, yearly.TotalSalesAmount, yearly.MemberCount));
        Assert.Equal((900m, 9m), (yearly.PointBalance, yearly.MileagePointBalance));
        // Category 10 sums people 2 + 1 and point totals 30 + 10.
        Assert.Equal((VisitorType.Member, 10, 3, 40), yearly.Visitors.Select(v => (v.Type, v.MembershipCategoryId, v.PeopleCount, v.PointTotal)).Single());
        Assert.Equal((1, 3, 1650m, 150m), yearly.SalesBySaleItem.Select(s => (s.SaleItemId, s.Quantity, s.Amount, s.TaxAmount)).Single());
        Assert.Equal(((int?)null, 1, 40m), yearly.PointUsagesBySaleItem.Select(p => (p.SaleItemId, p.Quantity, p.Point)).Single());
        Assert.Equal(2, yearly.MonthlyClosings.Count);
    }

    [Fact]
    public void The_fiscal_year_starts_in_its_start_month()
    {
        // With a start month of 4, March 2026 still belongs to fiscal year 2025, while April 2026
        // opens fiscal 2026.
        Assert.Equal((2025, 2026), (YearlyClosing.ResolveFiscalYear(2026, 3, 4), YearlyClosing.ResolveFiscalYear(2026, 4, 4)));
        DateOnly start = YearlyClosing.ComputeFiscalStartOn(2025, 4, 1);
        // The fiscal year ends one day short of a full year after its start.
        Assert.Equal((new DateOnly(2025, 4, 1), new DateOnly(2026, 3, 31)), (start, YearlyClosing.ComputeFiscalEndOn(start)));
    }
}
