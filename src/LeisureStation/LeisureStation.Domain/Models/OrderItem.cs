/*
 * An order line that copies the name, unit price and per-unit tax from a SaleItem, so the line
 * keeps its own values if the master changes later. A line is built in one of two ways. Built from
 * a SaleItem, its totals come from SaleItem.ComputeAmountsForQuantity and depend on the item's
 * TaxType. Built by manual entry, it has no SaleItem link. The quantity methods and
 * CalculateAmount recompute TaxAmount as Quantity × SaleItemTax and Amount as Price × Quantity
 * plus that tax, whatever the TaxType. Optional ids tie the line to bay usage and to closing
 * results.
 */
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// 注文明細テーブル
    /// </summary>
    public class OrderItem : Auditable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// 単価（DB の <c>Price</c> 列。コードでは <strong>単価</strong> と呼び、「金額」は使わない）
        /// </summary>
        [Precision(18, 2)]
        public decimal Price { get; set; }  
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 合計金額
        /// </summary>
        [Precision(18, 2)]
        public decimal? Amount { get; set; }
        /// <summary>
        /// 消費税額
        /// </summary>
        [Precision(18, 2)]
        public decimal? TaxAmount { get; set; }
        /// <summary>
        /// 売り物ID
        /// </summary>
        public int? SaleItemId { get; set; }
        /// <summary>
        /// JsonIgnore keeps the master out of serialized lines, so clients see only SaleItemId and
        /// the copied SaleItemName, Price and SaleItemTax.
        /// </summary>
        [ForeignKey("SaleItemId")]
        [JsonIgnore]
        public virtual SaleItem? SaleItem { get; set; }
        /// <summary>
        /// ApplySaleItemMasterToOrderItem overwrites this copied name and
        /// ApplySaleItemUnitPriceOnly does not; a manual line holds whatever name was passed in.
        /// </summary>
        public string SaleItemName { get; set; }
        /// <summary>
        /// 消費税率  数量=1のとき消費税額と等しい 
        /// </summary>
        [Precision(18, 2)]
        public decimal SaleItemTax { get; set; }

        /// <summary>
        /// 注文ID
        /// </summary>
        public int OrderId { get; set; }
        [ForeignKey("OrderId")]
        [JsonIgnore]
        public virtual Order? Order { get; set; }
        /// <summary>
        /// 売り物別締め結果ID
        /// </summary>
        public int? ClosingSaleBySaleItemId { get; set; }
        [ForeignKey("ClosingSaleBySaleItemId")]
        [JsonIgnore]
        public virtual ClosingSaleBySaleItem? ClosingSaleBySaleItem { get; set; }

        /// <summary>
        /// 売り物別ポイント使用締め結果ID
        /// </summary>
        public int? ClosingPointUsageBySaleItemId { get; set; }
        [ForeignKey("ClosingPointUsageBySaleItemId")]
        [JsonIgnore]
        public virtual ClosingPointUsageBySaleItem? ClosingPointUsageBySaleItem { get; set; }

        /// <summary>場の貸し</summary>
        public int? BayId { get; set; }
        /// <summary>場の貸しオーダーID</summary>
        public int? BayUsageId { get; set; }
        [ForeignKey("BayUsageId")]
        [JsonIgnore]
        public virtual BayUsage? BayUsage { get; set; }

        /// <summary>
        /// 単価のみ同期する（<see cref="SaleItemName"/> は <see cref="SaleItem"/> と独立して保持し、マスタに合わせて上書きしない）。
        /// </summary>
        public void ApplySaleItemUnitPriceOnly(SaleItem? saleItem)
        {
            // The parameter is declared nullable, but a null master still throws here.
            ArgumentNullException.ThrowIfNull(saleItem);

            // A master with no price gives unit price 0. Amount and TaxAmount are not recomputed,
            // so call CalculateAmount or a quantity method afterwards if the totals must follow.
            Price = saleItem.Price ?? 0;
        }

        /// <summary>
        /// 単価・商品名・消費税率・金額・消費税をマスタ及び現在数量から更新する。
        /// </summary>
        public void ApplySaleItemMasterToOrderItem(SaleItem? saleItem)
        {
            ArgumentNullException.ThrowIfNull(saleItem);

            SaleItemName = saleItem.Name;
            Price = saleItem.Price ?? 0;
            // The master's Tax is its per-unit tax amount, not TaxRate; null becomes 0.
            SaleItemTax = saleItem.Tax ?? 0;
            (decimal amount, decimal taxAmount) = saleItem.ComputeAmountsForQuantity(Quantity);
            // The totals use the Quantity already on the line, so set Quantity before syncing. For
            // example, Quantity 2, Price 100, Tax 10 and TaxExclusive give Amount 220 and
            // TaxAmount 20.
            Amount = amount;
            TaxAmount = taxAmount;
        }
        /// <summary>
        /// 手動で注文明細を作成するファクトリメソッド（SaleItemの管理とは別）。
        /// </summary>
        public static OrderItem CreateFromManualEntry(
            string name,
            decimal unitPrice,
            decimal taxAmount,
            int quantity = 1,
            int? bayId = null,
            int? bayUsageId = null)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("商品名は必須です。", nameof(name));
            // Zero is accepted; only negative quantities are rejected.
            if (quantity < 0)
                throw new ArgumentOutOfRangeException(nameof(quantity), "数量は0以上で指定してください。");

            // Here taxAmount is the tax for the whole line, not per unit, and SaleItemTax is set
            // to 0. For example, unitPrice 500, quantity 2 and taxAmount 100 give Amount 1100. A
            // later CalculateAmount or quantity method recomputes TaxAmount as Quantity × 0 = 0.
            return new OrderItem
            {
                SaleItemId = null,
                SaleItemName = name,
                Price = unitPrice,
                SaleItemTax = 0m,
                Quantity = quantity,
                TaxAmount = taxAmount,
                Amount = unitPrice * quantity + taxAmount,
                BayId = bayId,
                BayUsageId = bayUsageId
            };
        }
        /// <summary>
        /// Unlike the manual factory, a negative quantity raises InvalidOperationException, and the
        /// message names the item id.
        /// </summary>
        public static OrderItem CreateFromSaleItem(SaleItem? saleItem, int quantity, int? bayId = null, int? bayUsageId = null)
        {
            ArgumentNullException.ThrowIfNull(saleItem);
            if (quantity < 0)
            {
                throw new InvalidOperationException($"商品ID {saleItem.Id} の数量は0以上で指定してください。");
            }

            (decimal amount, decimal taxAmount) = saleItem.ComputeAmountsForQuantity(quantity);

            // Amount follows the master's TaxType. With Price 100, Tax 10 and quantity 3 it is 300
            // for None (tax 0) or TaxInclusive (tax 30), and 330 for TaxExclusive.
            return new OrderItem
            {
                SaleItemId = saleItem.Id,
                SaleItemName = saleItem.Name,
                Price = saleItem.Price ?? 0,
                SaleItemTax = saleItem.Tax ?? 0,
                Quantity = quantity,
                TaxAmount = taxAmount,
                Amount = amount,
                BayId = bayId,
                BayUsageId = bayUsageId
            };
        }

        /// <summary>
        /// 数量と税前の合計金額から、税込合計と消費税を設定する。
        /// </summary>
        public void ApplyQuantityWithPretaxLineAmountAndSeparateTax(
            int quantity,
            RoundingMode roundingMode = RoundingMode.RoundHalfUp)
        {
            // Sets the quantity first, then recomputes both totals from the stored Price and
            // SaleItemTax. For example, Price 100, SaleItemTax 10 and quantity 3 give TaxAmount 30
            // and Amount 330.
            Quantity = quantity;
            TaxAmount = quantity * SaleItemTax;
            var total = Price * quantity;
            Amount = TaxAmount == null ? null : total + TaxAmount.Value;
        }
        /// <summary>
        /// 数量を設定し、消費税額（数量 × 消費税）と合計金額（単価 × 数量 + 消費税額）を設定する。
        /// </summary>
        public void ApplyQuantityWithTaxInclusiveLineAmount(
            int quantity,
            RoundingMode roundingMode = RoundingMode.RoundHalfUp)
        {
            // Same arithmetic as the method above: Amount is Price × quantity plus quantity ×
            // SaleItemTax.
            Quantity = quantity;
            TaxAmount = quantity * SaleItemTax;
            var total = Price * quantity;
            Amount = TaxAmount == null ? null : total + TaxAmount.Value;
        }
        /// <summary>
        /// 合計金額と消費税額を計算します。
        /// 消費税額 = 数量 × 消費税、合計金額 = 単価 × 数量 + 消費税額
        /// </summary>
        public void CalculateAmount(RoundingMode roundingMode = RoundingMode.RoundHalfUp)
        {            
            //消費税額

                TaxAmount = Quantity * SaleItemTax;

            //金額
            var total = Price * Quantity;
            // Amount here always adds tax, so for a TaxInclusive or None item it can differ from
            // the value set at creation. For example, TaxInclusive, Price 110, SaleItemTax 10 and
            // Quantity 2 give 220 at creation and 240 after this call.
            Amount = TaxAmount == null ? null : (total + TaxAmount.Value) ;
        }
        private static decimal ApplyRounding(decimal value, RoundingMode roundingMode)
        {
            return roundingMode switch
            {
                RoundingMode.Truncate => decimal.Truncate(value),
                RoundingMode.Ceiling => Math.Ceiling(value),
                RoundingMode.RoundHalfUp => Math.Round(value, 0, MidpointRounding.AwayFromZero),
                _ => Math.Round(value, 0, MidpointRounding.AwayFromZero),
            };
        }

    }
}
