/*
 * One per-item sales row of a monthly closing, turned into an entity by ToEntity.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 月次締め 商品別売上（SaleBySaleItem）1行の入力
/// </summary>
public class MonthlyClosingSaleBySaleItemWriteRequest
{
    /// <summary>
    /// 商品ID。未指定・0 以下の場合は未紐付け（null）として保存します。
    /// </summary>
    public int? SaleItemId { get; set; }

    public int Quantity { get; set; }

    public decimal? Amount { get; set; }

    public decimal? TaxAmount { get; set; }

    public decimal? CreditCardAmount { get; set; }

    public decimal? OnAccountAmount { get; set; }

    public MonthlyClosingSaleBySaleItem ToEntity()
    {
        // A SaleItemId of null, 0 or a negative number is stored as null, and each missing amount
        // becomes 0. For example, SaleItemId 0 with Amount null gives SaleItemId null and Amount
        // 0.
        return new MonthlyClosingSaleBySaleItem
        {
            SaleItemId = SaleItemId is > 0 ? SaleItemId : null,
            Quantity = Quantity,
            Amount = Amount ?? 0,
            TaxAmount = TaxAmount ?? 0,
            CreditCardAmount = CreditCardAmount ?? 0,
            OnAccountAmount = OnAccountAmount ?? 0,
        };
    }
}
