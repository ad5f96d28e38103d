// A member charges 5,000 yen in cash, buys a beer and two coffees with the charged points,
// and the day is closed.
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;

var day = new DateTime(2025, 4, 11, 10, 0, 0);
const int memberId = 1;

var beer = new SaleItem { Id = 1, Name = "Beer", TaxType = TaxType.TaxExclusive, Price = 500, Tax = 50, TaxRate = 10 };
var coffee = new SaleItem { Id = 2, Name = "Coffee", TaxType = TaxType.TaxInclusive, Price = 330, Tax = 30 };
var saleItems = new Dictionary<int, SaleItem> { [beer.Id] = beer, [coffee.Id] = coffee };

// The cash deposit and what it puts on the member's balance.
var deposit = new Deposit
{
    MemberId = memberId,
    DepositedAt = day,
    RecordingOn = day,
    Amount = 5000,
    Point = 5500,
    PaymentMethod = PaymentMethod.Cash,
    TransactionKind = DepositTransactionKind.Payment,
};
var balance = new MemberBalance { MemberId = memberId };
balance.AddFromDepositPayment(deposit.Point, deposit.PremiumPoint, deposit.Mileage, deposit.ServiceCageCount);

// The order, built from the request and paid from the balance.
var request = new OrderCreateRequest
{
    MemberId = memberId,
    Status = OrderStatus.Paid,
    PaymentMethod = PaymentMethod.Charged,
    PaymentDate = day,
    Items =
    [
        new OrderCreateItemRequest { SaleItemId = beer.Id, Quantity = 1 },
        new OrderCreateItemRequest { SaleItemId = coffee.Id, Quantity = 2 },
    ],
};
Order order = request.ToOrder(day, saleItems);

var (premiumUsed, pointsUsed) = balance.ApplyPaidOrderSettlementAndRecordOnOrder(order, order.Amount);

// The day's closing.
var closing = new Closing { ExecutedAt = day, ClosingOn = DateOnly.FromDateTime(day) };
closing.Calculate([deposit], [order], null!, [], saleItems.Values, []);

Console.WriteLine($"Order amount:          {order.Amount:0} (tax {order.TaxAmount:0})");
Console.WriteLine($"Paid from balance:     {pointsUsed:0} points, {premiumUsed:0} premium");
Console.WriteLine($"Balance left:          {balance.TotalRemainingPoint:0}");
Console.WriteLine($"Closing cash amount:   {closing.CashAmount:0}");
Console.WriteLine($"Closing total sales:   {closing.TotalSalesAmount:0}");
Console.WriteLine($"Closing point balance: {closing.PointBalance:0}");
