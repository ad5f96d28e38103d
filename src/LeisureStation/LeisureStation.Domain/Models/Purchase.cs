/*
 * Records one stock purchase of a sale item: its date and time, quantity, unit price, total and
 * tax.
 */
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// 仕入テーブル
    /// </summary>
    public class Purchase : Auditable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>
        /// 購入日時
        /// </summary>
        public DateTime OrderDateTime { get; set; }
        
        /// <summary>
        /// 商品ID
        /// </summary>
        [ForeignKey(nameof(SaleItemId))]
        public int SaleItemId { get; set; }
        /// <summary>
        /// Required link to the purchased item. Unlike OrderItem, Amount and TaxAmount here are
        /// plain stored values that nothing in this class calculates, so callers must fill them in.
        /// </summary>
        public virtual SaleItem SaleItem { get; set; } // Navigation property
        /// <summary>
        /// 購入数量
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// 単価
        /// </summary>
        [Precision(18, 2)]
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 合計金額
        /// </summary>
        [Precision(18, 2)]
        public decimal Amount { get; set; }
        /// <summary>
        /// 消費税額
        /// </summary>
        [Precision(18, 2)]
        public decimal TaxAmount { get; set; }
    }
}
