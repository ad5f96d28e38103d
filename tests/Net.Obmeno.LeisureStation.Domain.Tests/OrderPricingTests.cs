/*
 * Checks how order lines and order headers get their money fields. Lines are priced from a sale
 * item, repriced from a master, entered by hand or recomputed after a quantity change, and headers
 * are summed and rounded. OrderCreateRequest.ToOrder then builds a whole order from request lines
 * and a sale-item dictionary keyed by id. Each test builds fresh samples from SampleSaleItems, so
 * no state carries between tests.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;
using Net.Obmeno.LeisureStation.Domain.Rules;
using static Net.Obmeno.LeisureStation.Domain.Tests.SampleSaleItems;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class OrderPricingTests
{
    [Theory]
    [InlineData("Beer", 1650, 150)]
    [InlineData("Coffee", 990, 90)]
    [InlineData("Towel", 3000, 0)]
    public void A_line_is_priced_from_its_sale_item_by_tax_type(string name, decimal amount, decimal tax)
    {
        // With a quantity of 3, Beer (tax-exclusive, 500 plus 50) gives 1650 and 150, Coffee
        // (tax-inclusive, 330 with 30 inside) gives 990 and 90, and Towel (no tax, 1000) gives
        // 3000 and 0.
        SaleItem item = ByName(name);

        Assert.Equal((amount, tax), item.ComputeAmountsForQuantity(3));
        OrderItem line = OrderItem.CreateFromSaleItem(item, 3);
        Assert.Equal((amount, tax), (line.Amount, line.TaxAmount));
        Assert.Equal((item.Id, name, 3), (line.SaleItemId, line.SaleItemName, line.Quantity));
        // The rules helper returns the pair as (tax, amount), the reverse of
        // ComputeAmountsForQuantity.
        Assert.Equal((tax, amount), OrderItemPricingRules.ComputeLineAmountsFromSaleItem(item, 3));
    }

    [Fact]
    public void A_line_from_a_sale_item_refuses_a_negative_quantity_and_a_missing_item()
    {
        // Here a negative quantity throws InvalidOperationException, unlike the
        // ArgumentOutOfRangeException of manual entry.
        Assert.Throws<InvalidOperationException>(() => OrderItem.CreateFromSaleItem(Beer(), -1));
        Assert.Throws<ArgumentNullException>(() => OrderItem.CreateFromSaleItem(null, 1));
    }

    [Fact]
    public void Reapplying_the_master_reprices_the_line_and_the_rules_copy_the_tax_rate()
    {
        var line = new OrderItem { SaleItemName = "old", Quantity = 2, Price = 1 };
        line.ApplySaleItemMasterToOrderItem(Beer());
        // The instance method copies the unit tax 50 into SaleItemTax and reprices for quantity 2:
        // (500 + 50) × 2 = 1100, with tax 100.
        Assert.Equal(("Beer", 500m, 50m, 1100m, 100m), (line.SaleItemName, line.Price, line.SaleItemTax, line.Amount, line.TaxAmount));

        var ruled = new OrderItem { SaleItemName = "old", Quantity = 2, Price = 1 };
        OrderItemPricingRules.ApplySaleItemMasterToOrderItem(ruled, Beer());
        // The rules version puts the tax rate 10 into SaleItemTax instead, while the name, price
        // and amounts come out the same.
        Assert.Equal(("Beer", 500m, 10m, 1100m, 100m), (ruled.SaleItemName, ruled.Price, ruled.SaleItemTax, ruled.Amount, ruled.TaxAmount));
    }

    [Fact]
    public void Applying_the_unit_price_only_leaves_the_line_amounts_alone()
    {
        var line = new OrderItem { SaleItemName = "old", Quantity = 2, Price = 1, Amount = 7, TaxAmount = 3 };
        line.ApplySaleItemUnitPriceOnly(Beer());
        // Only Price changes, and the name, Amount and TaxAmount keep their old values.
        Assert.Equal(("old", 500m, 7m, 3m), (line.SaleItemName, line.Price, line.Amount, line.TaxAmount));

        var ruled = new OrderItem { SaleItemName = "old", Quantity = 2, Price = 1, Amount = 7, TaxAmount = 3 };
        OrderItemPricingRules.ApplySaleItemUnitPriceOnly(ruled, Beer());
        Assert.Equal(("old", 500m, 7m, 3m), (ruled.SaleItemName, ruled.Price, ruled.Amount, ruled.TaxAmount));

        Assert.Throws<ArgumentNullException>(() => line.ApplySaleItemUnitPriceOnly(null));
    }

    [Fact]
    public void A_manual_line_adds_its_tax_to_price_times_quantity_and_checks_its_input()
    {
        // Tax is added once, not per unit: 100 × 2 + 10 = 210, and no sale item id is set.
        OrderItem line = OrderItem.CreateFromManualEntry("Misc", 100, 10, 2);
        Assert.Equal((210m, 10m, (int?)null), (line.Amount, line.TaxAmount, line.SaleItemId));

        // A blank name and a negative quantity fail with different argument exception types.
        Assert.Throws<ArgumentException>(() => OrderItem.CreateFromManualEntry(" ", 100, 10));
        Assert.Throws<ArgumentOutOfRangeException>(() => OrderItem.CreateFromManualEntry("Misc", 100, 10, -1));
    }

    [Fact]
    public void Recomputing_a_line_takes_quantity_times_unit_tax_and_adds_it_to_the_net()
    {
        var line = new OrderItem { SaleItemName = "Beer", Price = 500, SaleItemTax = 50, Quantity = 3 };
        // The tax is 3 × 50 = 150, and the amount is 3 × 500 + 150 = 1650.
        line.CalculateAmount();
        Assert.Equal((150m, 1650m), (line.TaxAmount, line.Amount));

        // Both quantity setters give the same results for these values: 2 gives 100 and 1100, and
        // 4 gives 200 and 2200.
        line.ApplyQuantityWithPretaxLineAmountAndSeparateTax(2);
        Assert.Equal((2, 100m, 1100m), (line.Quantity, line.TaxAmount, line.Amount));

        line.ApplyQuantityWithTaxInclusiveLineAmount(4);
        Assert.Equal((4, 200m, 2200m), (line.Quantity, line.TaxAmount, line.Amount));
    }

    [Theory]
    [InlineData(RoundingMode.Truncate, 300, 30)]
    [InlineData(RoundingMode.Ceiling, 301, 31)]
    [InlineData(RoundingMode.RoundHalfUp, 301, 30)]
    public void The_order_header_sums_its_lines_and_rounds_by_its_mode(RoundingMode mode, decimal amount, decimal tax)
    {
        // Before rounding the totals are 300.7 and 30.3, and the null line adds nothing. Truncate
        // gives 300 and 30, ceiling gives 301 and 31, and half-up gives 301 and 30.
        List<OrderItem> lines =
        [
            new() { SaleItemName = "a", Amount = 100.3m, TaxAmount = 10.1m },
            new() { SaleItemName = "b", Amount = 200.4m, TaxAmount = 20.2m },
            new() { SaleItemName = "c", Amount = null, TaxAmount = null },
        ];

        var order = new Order { RoundingMode = mode, OrderItems = lines };
        order.CalculateAmount();
        Assert.Equal((amount, tax), (order.Amount, order.TaxAmount));

        // Passing the lines in explicitly must round the same way as the order's own
        // CalculateAmount.
        var other = new Order { RoundingMode = mode };
        other.SetHeaderTotalsFromOrderItems(lines);
        Assert.Equal((amount, tax), (other.Amount, other.TaxAmount));
    }

    [Fact]
    public void An_order_request_without_items_keeps_its_header()
    {
        var date = new DateTime(2025, 4, 11);
        // With no items, the request's Amount and TaxAmount are kept as given, Mileage lands in
        // IssuedMileage, and the date argument fills OrderDate.
        Order order = new OrderCreateRequest { Amount = 1234, TaxAmount = 112, Mileage = 30, MemberId = 8 }.ToOrder(date);

        Assert.Equal((1234m, 112m, 30, date, 8), (order.Amount, order.TaxAmount, order.IssuedMileage, order.OrderDate, order.MemberId));
        Assert.Empty(order.OrderItems);
    }

    [Fact]
    public void An_order_request_prices_its_lines_from_the_sale_items()
    {
        var request = new OrderCreateRequest
        {
            Amount = 1,
            OrderDate = new DateTime(2025, 1, 2),
            Items = [new OrderCreateItemRequest { SaleItemId = 1, Quantity = 2 }],
        };

        // The request's Amount of 1 is replaced by the line total 1100, and the request's own
        // OrderDate wins over the date argument.
        Order order = request.ToOrder(new DateTime(2025, 4, 11), new Dictionary<int, SaleItem> { [1] = Beer() });

        Assert.Equal((1100m, 100m, new DateTime(2025, 1, 2)), (order.Amount, order.TaxAmount, order.OrderDate));
        OrderItem line = Assert.Single(order.OrderItems);
        Assert.Equal((1, 2, 1100m), (line.SaleItemId, line.Quantity, line.Amount));
    }

    [Fact]
    public void An_order_request_keeps_explicit_line_pricing_and_manual_lines_as_given()
    {
        var request = new OrderCreateRequest
        {
            Items =
            [
                new OrderCreateItemRequest { SaleItemId = 1, Quantity = 2, UnitPrice = 450, LineTaxAmount = 45, LineAmount = 945 },
                new OrderCreateItemRequest { SaleItemName = "Misc", UnitPrice = 100, LineTaxAmount = 10, SaleItemTax = 10 },
            ],
        };

        // The first line keeps its explicit 450, 45 and 945 but takes its name and SaleItemTax 50
        // from the master. The manual line defaults to quantity 1 with 100 + 10 = 110. The header
        // sums to 945 + 110 = 1055, with tax 45 + 10 = 55.
        Order order = request.ToOrder(DateTime.Today, new Dictionary<int, SaleItem> { [1] = Beer() });

        OrderItem priced = order.OrderItems.First();
        Assert.Equal(("Beer", 450m, 45m, 945m, 50m), (priced.SaleItemName, priced.Price, priced.TaxAmount, priced.Amount, priced.SaleItemTax));
        OrderItem manual = order.OrderItems.Last();
        Assert.Equal((1, 110m, 10m), (manual.Quantity, manual.Amount, manual.SaleItemTax));
        Assert.Equal((1055m, 55m), (order.Amount, order.TaxAmount));
    }

    [Fact]
    public void An_order_request_refuses_unknown_items_incomplete_manual_lines_and_a_mismatched_master()
    {
        var saleItems = new Dictionary<int, SaleItem> { [1] = Beer() };

        var unknown = new OrderCreateRequest { Items = [new OrderCreateItemRequest { SaleItemId = 9, Quantity = 1 }] };
        var ex = Assert.Throws<InvalidOperationException>(() => unknown.ToOrder(DateTime.Today, saleItems));
        // The message is compared exactly, including the missing id.
        Assert.Equal("商品ID 9 が存在しません。", ex.Message);

        // A line with neither an id nor a name cannot become a manual line.
        var unnamed = new OrderCreateRequest { Items = [new OrderCreateItemRequest { UnitPrice = 100, LineTaxAmount = 10 }] };
        Assert.Throws<InvalidOperationException>(() => unnamed.ToOrder(DateTime.Today, saleItems));

        var line = new OrderCreateItemRequest { SaleItemId = 2, Quantity = 1 };
        // ToOrderItem refuses a master whose Id (1) differs from the request's SaleItemId (2).
        Assert.Throws<ArgumentException>(() => line.ToOrderItem(Beer()));
    }
}
