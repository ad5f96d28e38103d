/*
 * Maps an order header for Entity Framework, holding its amounts, member and staff links, status,
 * payment, dates, points, mileage and related rows. The header Amount and TaxAmount are derived by
 * summing line items and rounding the two sums to whole units according to RoundingMode.
 * SetHeaderTotalsFromOrderItems sums a sequence the caller passes in, while CalculateAmount sums
 * the OrderItems collection the order currently holds; both share ApplyRounding and neither
 * changes DiscountAmount. A static check decides from a sale's items whether a simple check-in
 * sale may be marked paid without confirmation.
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
    /// 注文管理テーブル
    /// </summary>
    public class Order : Auditable
    {
        /// <summary>
        /// The database assigns this identity value on insert, so a new order normally leaves it at
        /// 0.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// 計
        /// </summary>
        [Precision(18, 2)]
        public decimal Amount { get; set; }
        /// <summary>
        /// 税計
        /// </summary>
        [Precision(18, 2)]
        public decimal TaxAmount { get; set; }
        /// <summary>
        /// 割引金額
        /// </summary>
        [Precision(18, 2)]
        public decimal DiscountAmount { get; set; }
        /// <summary>
        /// 会員ID
        /// </summary>
        public int? MemberId { get; set; }
        /// <summary>
        /// 続柄
        /// </summary>
        public string RelationCode { get; set; }

        /// <summary>
        /// スタッフID
        /// </summary>
        public int? StaffId { get; set; }
        /// <summary>
        /// スタッフ名
        /// </summary>
        public string StaffName { get; set; }

        /// <summary>
        /// Being nullable, this can hold null as well as true or false, so callers should not
        /// assume a plain bool; new instances start at false.
        /// </summary>
        public bool? IsDeleted { get; set; } = false;
        /// <summary>
        /// 会計ステータス
        /// </summary>
        public OrderStatus? Status { get; set; }
        /// <summary>
        /// 支払い方法
        /// </summary>
        public PaymentMethod? PaymentMethod { get; set; }
        /// <summary>
        /// 端数処理区分
        /// </summary>
        public RoundingMode RoundingMode{ get; set; }
        /// <summary>
        /// 注文日
        /// </summary>
        public DateTime? OrderDate { get; set; }
        /// <summary>
        /// 支払日
        /// </summary>
        public DateTime? PaymentDate { get; set; }
 
        /// <summary>
        /// 返却日
        /// </summary>
        public DateTime? ReturnDate { get; set; }
        /// <summary>
        /// 返却スタッフID
        /// </summary>
        public int? ReturnStaffId { get; set; }
        /// <summary>
        /// Limited to 50 characters and initialised to an empty string, so a new order starts with
        /// no null card number.
        /// </summary>
        [StringLength(50)]
        public string IcCardNumber { get; set; } = string.Empty;




        /// <summary>
        /// 使用ポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? UsedPoint { get; set; }
        /// <summary>
        /// 使用プレミアムポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? UsedPremiumPoint { get; set; }
        /// <summary>
        /// 付与ポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? IssuedPoint { get; set; }
        /// <summary>
        /// 付与プレミアムポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? IssuedPremiumPoint { get; set; }
        /// <summary>
        /// 発行マイレージ
        /// </summary>
        public int IssuedMileage { get; set; }   
        /// <summary>
        ///  使用マイレージ
        /// </summary>
        public int? UsedMileage { get; set; }

        /// <summary>
        /// 付箋
        /// </summary>
        public string? Note { get; set; }

        /// <summary>
        /// キャッシュ端末ID
        /// </summary>
        public int? CashTerminalId { get; set; }

        /// <summary>
        /// Names ReturnStaffId as the foreign key column for this navigation.
        /// </summary>
        [ForeignKey("ReturnStaffId")]
        public virtual Staff? ReturnStaff { get; set; }

        [ForeignKey("CashTerminalId")]
        public virtual CashTerminal? CashTerminal { get; set; }

        /// <summary>
        /// Starts as an empty list so CalculateAmount yields zero totals on a new order; assigning
        /// null makes that method throw.
        /// </summary>
        public virtual ICollection<OrderItem> OrderItems { get; set; } = new List<OrderItem>();

        /// <summary>ヘッダ金額は常に明細の合計から再計算する。</summary>
        public void SetHeaderTotalsFromOrderItems(IEnumerable<OrderItem> orderItems)
        {
            // A null sequence throws, while an empty one sets both totals to 0.
            ArgumentNullException.ThrowIfNull(orderItems);

            decimal amount = 0m;
            decimal taxAmount = 0m;

            foreach (OrderItem item in orderItems)
            {
                // A null line amount counts as zero, and rounding is applied to the sum rather
                // than per line: two lines of 100.4 give 200.8, which becomes 201 under the
                // default mode, not 200.
                amount += item.Amount ?? 0;
                taxAmount += item.TaxAmount ?? 0;
            }

            Amount = ApplyRounding(amount);
            TaxAmount = ApplyRounding(taxAmount);
        }

        /// <summary><see cref="OrderItems"/> の合計からヘッダ金額を再計算する。</summary>
        public void CalculateAmount()
        {
            // Sums whatever the collection holds at the moment of the call.
            ArgumentNullException.ThrowIfNull(OrderItems);

            decimal amount = 0m;
            decimal taxAmount = 0m;

            foreach (OrderItem item in OrderItems)
            {
                amount += item.Amount ?? 0;
                taxAmount += item.TaxAmount ?? 0;
            }

            Amount = ApplyRounding(amount);
            TaxAmount = ApplyRounding(taxAmount);
        }

        [JsonIgnore]
        public virtual ICollection<BayUsage> BayUsages { get; set; } = new List<BayUsage>();
        [JsonIgnore]
        public virtual ICollection<PointHistory> PointHistories { get; set; } = new List<PointHistory>();
        /// <summary>
        /// Rounds to whole units: Truncate drops the fraction toward zero (-2.7 gives -2), Ceiling
        /// goes up (2.1 gives 3), and any other mode rounds halves away from zero (2.5 gives 3,
        /// -2.5 gives -3).
        /// </summary>
        private decimal ApplyRounding(decimal value)
        {
            return this.RoundingMode switch
            {
                RoundingMode.Truncate => decimal.Truncate(value),
                RoundingMode.Ceiling => Math.Ceiling(value),
                _ => Math.Round(value, 0, MidpointRounding.AwayFromZero),
            };
        }

        /// <summary>
        /// 即時チェックインの売上で、確認なしで入金済みに寄せる意図か（商品が 1 件以上あり、時間貸し・後払貸球の商品を含まない場合）。
        /// </summary>
        public static bool ShouldAutoMarkPaidAtSimpleCheckIn(IEnumerable<SaleItem> lineSaleItems)
        {
            ArgumentNullException.ThrowIfNull(lineSaleItems);

            // Null entries are ignored, so a list containing only nulls is treated as empty and
            // returns false.
            var list = lineSaleItems.Where(s => s != null).ToList();
            if (list.Count == 0)
            {
                return false;
            }

            // A single time-rental item or pay-later ball-lending item is enough to refuse, so
            // true is returned only when no item is either.
            if (list.Any(s => s.IsTimeRentalPlay()))
            {
                return false;
            }

            if (list.Any(s => s.IsPayLaterBallLending()))
            {
                return false;
            }

            return true;
        }
    }
}
