using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// <see cref="OrderItem"/> の金額計算・マスタ由来の単価・消費税について、ドメインで一貫した計算ルールを集約する静的ヘルパーです。<br/>
/// <see cref="SaleItem.TaxType"/> は <strong>未設定</strong>・<strong>内税</strong>・<strong>外税</strong>。明細の税率には <see cref="SaleItem.TaxRate"/> を写します。
/// </summary>
public static class OrderItemPricingRules
{
    /// <summary>
    /// マスタと明細数量を元に、行の税額と合計（内税/外税）を算出します。
    /// </summary>
    /// <remarks>
    /// <para>・<see cref="TaxType.None"/>: 行の消費税は 0。単価・合計は税抜の行数量額。</para>
    /// <para>・<see cref="TaxType.TaxInclusive"/>: 行の想定消費税は <c>Tax</c> × 数量。行の合計は税込の行数量額（マスタ <c>Price</c> × 数量）をそのまま採用。</para>
    /// <para>・<see cref="TaxType.TaxExclusive"/>: 想定消費税は <c>Tax</c> × 数量。行の合計は税抜行数量額に行の想定消費税（=<c>Tax</c> × 数量）を加えた値。</para>
    /// </remarks>
    /// <param name="saleItem">マスタ行 <see cref="SaleItem"/> を指す。<c>Tax</c>・<c>Price</c>・<c>TaxType</c> を参照。<c>null</c> 不可。</param>
    /// <param name="quantity">明細の数量（<paramref name="saleItem"/> の単価に乗じる行）。</param>
    /// <returns>
    /// <list type="bullet">
    ///   <item><term>Item1</term><description>行の消費税（内数相当 = <c>Tax × 数量</c>／外税は別途加算、<see cref="TaxType.None"/> は 0）</description></item>
    ///   <item><term>Item2</term><description>行の合計。内税は行数量額（マスタ <c>Price</c> × 数量）。外税は 行数量額 と 行の想定消費税（=<c>Tax</c> × 数量）との合計。</description></item>
    /// </list>
    /// <para>呼び出し元でコレクション全体を加算する場合は、行の各値を読んで合計する（本メソッドは 1 行の算定）。</para>
    /// </returns>
    public static (decimal tax, decimal amount) ComputeLineAmountsFromSaleItem(SaleItem saleItem, int quantity)
    {
        ArgumentNullException.ThrowIfNull(saleItem);
        var lineBase = saleItem.Price ?? 0m;
        var taxOnBase = (saleItem.Tax ?? 0m) * quantity;

        return saleItem.TaxType switch
        {
            // 未設定: 課税なし・税抜合計のみ（想定の消費税は 0）
            TaxType.None => (0m, lineBase * quantity),
            // 内税: 行の合計はマスタ Price（税込）の行合計。行の消費税は共通定義どおり想定の Tax × 数量
            TaxType.TaxInclusive => (taxOnBase, lineBase * quantity),
            // 外税: 数量の乗じた ネット額に、行の想定消費税（=Tax×数量）を加えた金額
            _ => ComputeTaxExclusive(lineBase, quantity, taxOnBase)
        };

        static (decimal tax, decimal amount) ComputeTaxExclusive(decimal lineBase, int q, decimal taxOnBase)
        {
            var netQtyAmount = lineBase * q;
            return (taxOnBase, netQtyAmount + taxOnBase);
        }
    }

    /// <summary>
    /// 明細にマスタの名称・単価・税率を写し、<strong>金額（行の消費税・行の合計）</strong> を <see cref="ComputeLineAmountsFromSaleItem"/> で算定して設定します。<br/>
    /// 単価のみを更新する場合は <see cref="ApplySaleItemUnitPriceOnly"/> を参照してください。
    /// </summary>
    /// <param name="orderItem">更新する明細。<see cref="OrderItem.Quantity"/> 確定後に呼び出すこと。</param>
    /// <param name="saleItem">適用する商品マスタ。</param>
    public static void ApplySaleItemMasterToOrderItem(OrderItem orderItem, SaleItem saleItem)
    {
        ArgumentNullException.ThrowIfNull(orderItem);
        ArgumentNullException.ThrowIfNull(saleItem);

        orderItem.SaleItemName = saleItem.Name;
        orderItem.Price = saleItem.Price ?? 0m;
        orderItem.SaleItemTax = saleItem.TaxRate ?? 0m;

        var (taxAmount, amount) = ComputeLineAmountsFromSaleItem(saleItem, orderItem.Quantity);
        orderItem.TaxAmount = taxAmount;
        orderItem.Amount = amount;
    }

    /// <summary>
    /// 既存明細の <b>単価（<see cref="OrderItem.Price"/>）のみ</b>を、 <see cref="SaleItem.Price"/> で上書きします。<br/>
    /// <see cref="OrderItem.Quantity"/> は本メソッドで変更しません。 <strong><c>TaxAmount</c> / <c>Amount</c> は触れません。必要に応じて <see cref="ComputeLineAmountsFromSaleItem"/> で別途算定すること。</strong>
    /// </summary>
    /// <param name="orderItem">更新する明細。</param>
    /// <param name="saleItem">適用する商品マスタ。</param>
    public static void ApplySaleItemUnitPriceOnly(OrderItem orderItem, SaleItem saleItem)
    {
        ArgumentNullException.ThrowIfNull(orderItem);
        ArgumentNullException.ThrowIfNull(saleItem);

        orderItem.Price = saleItem.Price ?? 0m;
    }
}
