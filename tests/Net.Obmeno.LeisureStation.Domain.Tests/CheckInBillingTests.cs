/*
 * Tests for check-in billing rules: which sale items are pay-later ball lending, the quantity
 * stored for their lines, quantity validation, whether a simple check-in order is marked paid,
 * sale item requests, the effective shot count and order search paging. Most rules exist both on
 * SaleItem or Order and on OrderBillingRules, and each test requires both to give the same answer.
 * The expression forms run through AsQueryable so the same predicate can filter a query.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;
using Net.Obmeno.LeisureStation.Domain.Rules;
using static Net.Obmeno.LeisureStation.Domain.Tests.SampleSaleItems;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class CheckInBillingTests
{
    [Fact]
    public void Pay_later_ball_lending_is_ball_rental_with_no_ball_value()
    {
        // Pay-later items with 0 or null as the second argument qualify and one with 10 does not;
        // the time rental and beer items never do.
        List<SaleItem> items = [PayLaterBalls(10, 0), PayLaterBalls(11, null), PayLaterBalls(12, 10), TimeRental(), Beer()];

        Assert.Equal([true, true, false, false, false], items.Select(s => s.IsPayLaterBallLending()));
        Assert.Equal([true, true, false, false, false], items.Select(OrderBillingRules.IsPayLaterBallLending));
        // Ids 10 and 11 are the two qualifying items.
        Assert.Equal([10, 11], items.AsQueryable().Where(SaleItem.IsPayLaterBallLendingExpression).Select(s => s.Id));
        Assert.Equal([10, 11], items.AsQueryable().Where(OrderBillingRules.IsPayLaterBallLendingSaleItemExpression).Select(s => s.Id));
    }

    [Fact]
    public void A_pay_later_line_is_persisted_with_quantity_zero()
    {
        // A pay-later line requested with quantity 3 is stored as 0, while a beer line keeps 3.
        Assert.Equal((0, 3), (PayLaterBalls().ResolveCheckInPersistedQuantity(3), Beer().ResolveCheckInPersistedQuantity(3)));
        Assert.Equal((0, 3), (SaleItem.ResolveCheckInPersistedQuantity(PayLaterBalls(), 3), SaleItem.ResolveCheckInPersistedQuantity(Beer(), 3)));
        Assert.Equal((0, 3), (OrderBillingRules.ResolveCheckInPersistedQuantity(PayLaterBalls(), 3), OrderBillingRules.ResolveCheckInPersistedQuantity(Beer(), 3)));
    }

    [Fact]
    public void A_check_in_line_needs_a_quantity_unless_it_is_pay_later()
    {
        // A plain item needs a positive quantity, and the message names its id.
        Assert.False(SaleItem.TryValidateCheckInLineRequestQuantity(Beer(), 0, out string? message));
        Assert.Contains("商品 ID 1", message);
        Assert.False(OrderBillingRules.TryValidateCheckInLineRequestQuantity(Beer(), 0, out string? ruled));
        Assert.Equal(message, ruled);

        // A pay-later item accepts quantity 0 with a null message.
        Assert.True(SaleItem.TryValidateCheckInLineRequestQuantity(PayLaterBalls(), 0, out message));
        Assert.Null(message);
        Assert.True(OrderBillingRules.TryValidateCheckInLineRequestQuantity(PayLaterBalls(), 0, out _));
        Assert.True(OrderBillingRules.TryValidateCheckInLineRequestQuantity(Beer(), 1, out _));

        // A null item is refused with its own message.
        Assert.False(SaleItem.TryValidateCheckInLineRequestQuantity(null, 1, out message));
        Assert.Equal("商品が指定されていません。", message);
        Assert.False(OrderBillingRules.TryValidateCheckInLineRequestQuantity(null, 1, out ruled));
        Assert.Equal("商品が指定されていません。", ruled);
    }

    /// <summary>
    /// Empty or all-null lists are not marked paid; null entries are otherwise skipped; any
    /// time-rental or pay-later line stops the automatic mark, while a ball item with second
    /// argument 10 counts as a plain sale.
    /// </summary>
    public static TheoryData<SaleItem?[], bool> AutoPaidCases => new()
    {
        { [], false },
        { [Beer()], true },
        { [Beer(), null], true },
        { [null], false },
        { [Beer(), TimeRental()], false },
        { [Beer(), PayLaterBalls()], false },
        { [Beer(), PayLaterBalls(12, 10)], true },
    };

    [Theory]
    [MemberData(nameof(AutoPaidCases))]
    public void A_simple_check_in_is_marked_paid_only_for_plain_sales(SaleItem?[] items, bool expected)
    {
        // The null-forgiving operator lets arrays containing null reach the non-nullable
        // parameters.
        Assert.Equal(expected, Order.ShouldAutoMarkPaidAtSimpleCheckIn(items!));
        Assert.Equal(expected, OrderBillingRules.ShouldAutoMarkOrderPaidAtSimpleCheckIn(items!));
    }

    [Fact]
    public void Sale_item_requests_copy_their_fields_onto_a_new_sale_item()
    {
        var create = new SaleItemCreateRequest
        {
            Name = "Beer",
            Price = 500,
            TaxType = TaxType.TaxInclusive,
            Tax = 45,
            TaxRate = 10,
            PlayType = SaleItemPlayType.BallRental,
            BallValue = 12,
            CashPurchaseAllowed = false,
            PremiumReturnAllowed = true,
            ValidityPeriod = 6,
        };
        // A new item has Id 0, and CardPaymentAllowed is true even though the request does not set
        // it.
        SaleItem created = create.ToSaleItem();
        Assert.Equal((0, "Beer", 500m, TaxType.TaxInclusive, 45m, 10m), (created.Id, created.Name, created.Price, created.TaxType, created.Tax, created.TaxRate));
        Assert.Equal((SaleItemPlayType.BallRental, 12m, false, true, true, 6),
            (created.PlayType, created.BallValue, created.CashPurchaseAllowed, created.CardPaymentAllowed, created.PremiumReturnAllowed, created.ValidityPeriod));

        // Unset update fields come out as TaxExclusive, CardPaymentAllowed true and
        // ManageInventory true.
        SaleItem updated = new SaleItemUpdateRequest { Name = "Tea", Price = 200, OnAccountPaymentAllowed = false, MileageExchangeAllowed = true }.ToSaleItem();
        Assert.Equal(("Tea", 200m, TaxType.TaxExclusive, false, true, true),
            (updated.Name, updated.Price, updated.TaxType, updated.OnAccountPaymentAllowed, updated.MileageExchangeAllowed, updated.ManageInventory));
    }

    [Theory]
    [InlineData(5, 7, 5)]
    [InlineData(0, 7, 7)]
    [InlineData(null, 7, 7)]
    [InlineData(null, null, null)]
    public void The_checkout_shot_count_prefers_a_positive_shut_count(int? shut, int? shot, int? expected)
    {
        // A positive ShutCount is used as is; 0 or null falls back to ShotCount, and with both
        // null the result is null.
        Assert.Equal(expected, new SimpleCheckoutRequest { ShutCount = shut, ShotCount = shot }.EffectiveShutCount);
    }

    [Fact]
    public void Order_search_paging_needs_a_positive_page_and_size()
    {
        // Default paging is valid and reports an empty string, not null.
        Assert.True(new OrderSearchRequest().IsValid(out string message));
        Assert.Equal(string.Empty, message);

        // Page number and page size are checked separately, each with its own message.
        Assert.False(new OrderSearchRequest { PageNumber = 0 }.IsValid(out message));
        Assert.Equal("Page number must be greater than 0", message);

        Assert.False(new OrderSearchRequest { PageSize = 0 }.IsValid(out message));
        Assert.Equal("Page size must be greater than 0", message);
    }
}
