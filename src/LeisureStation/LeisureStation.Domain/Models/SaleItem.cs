/*
 * A sale item master holding price, per-unit tax, tax type, display and payment flags, and play
 * settings for ball and time rental. OrderItem copies its name, Price and Tax and uses
 * ComputeAmountsForQuantity to derive line totals. Each play-type check exists twice: as an
 * instance method for loaded objects, and as an expression property that Entity Framework can
 * translate into a query. Each pair must test the same condition. A ball-rental item whose
 * BallValue is null or 0 counts as pay-later lending, which changes how check-in quantities are
 * validated and stored.
 */
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// 売り物テーブル（商品テーブル）
    /// </summary>
    public class SaleItem : Auditable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
         /// 売り物の種類
         /// </summary>
        public SaleItemType? Type { get; set; }
        /// <summary>
        /// 売り物の名称（商品名）
        /// </summary>
        [StringLength(100)]
        public required string Name { get; set; }
        /// <summary>
        /// 表示名。<see cref="Name"/> と異なる文字列なら、レジ商品管理の商品一覧・レジ画面の PLU ボタンで <see cref="DisplayName"/> を優先する。
        /// </summary>
        [StringLength(2000)]
        public string? DisplayName { get; set; }
        /// <summary>
        /// 販売価格
        /// </summary>
        [Precision(18, 2)]
        public decimal? Price { get; set; }
        /// <summary>
        /// 会員価格
        /// </summary>
        [Precision(18, 2)]
        public decimal? MemberPrice { get; set; }
        /// <summary>
        /// 消費税種別（税金の計算方法を決定 ）
        /// </summary>
        public TaxType TaxType { get; set; }
        /// <summary>
        /// 消費税額
        /// </summary>
        [Precision(18, 2)]
        public decimal? Tax { get; set; }
        /// <summary>
        /// 消費税率
        /// </summary>
        [Precision(18, 2)]
        public decimal? TaxRate { get; set; }
        /// <summary>
        /// 在庫数
        /// </summary>
        public int? Quantity { get; set; }
        /// <summary>
        /// 商品コード
        /// </summary>
        [StringLength(50)]
        public string? Code { get; set; }
        /// <summary>
        /// 商品説明/商品情報（快速精算システムのPoint of sales画面で表示）
        /// </summary>
        [StringLength(255)]
        public string? Description { get; set; }
        /// <summary>
        /// 商品分類マスタID
        /// </summary>
        [ForeignKey("SaleCategoryItemId")]
        public int? SaleCategoryItemId { get; set; }
        /// <summary>
        /// The key property is named SaleCategoryItemId while the navigation is SaleItemCategory,
        /// so this attribute is what joins them.
        /// </summary>
        [ForeignKey("SaleCategoryItemId")]
        public virtual SaleItemCategory? SaleItemCategory { get; set; }
        /// <summary>
        /// 料金プラン区分
        /// </summary>
        [ForeignKey(nameof(MembershipCategoryId))]
        public int? MembershipCategoryId { get; set; }
        /// <summary>
        /// Hidden from JSON, so serialized items carry only MembershipCategoryId.
        /// </summary>
        [JsonIgnore]
        public virtual MembershipCategory MembershipCategory { get; set; }


        /// <summary>
        /// ページ番号（SaleItemList画面で使用）
        /// </summary>
        /// <remarks>
        /// 0: 伝票、1: 全部、2~N: 各ページ
        /// </remarks>
        public int PageNumber { get; set; }
        /// <summary>
        /// 表示色（SaleItemList画面で使用）
        /// </summary>
        [StringLength(100)]
        public string? Color { get; set; }
        /// <summary>
        /// 表示優先順位（SaleItemList画面で使用）
        /// </summary>
        public int? Priority { get; set; }


        /// <summary>プレー区分（一般売上は null）</summary>
        public SaleItemPlayType? PlayType { get; set; }

        /// <summary>適用曜日区分（ゴルフ親テーブル「営業日区分名称」に相当。null は未指定）</summary>
        public SaleItemApplicableDayKind? ApplicableDayKind { get; set; }

        /// <summary>
        /// 球料の一球あたりの金額（配分計算に使用）
        /// </summary>
        [Precision(18, 2)]
        public decimal? BallValue { get; set; }
        /// <summary>
        /// 時間料の一時間あたりの金額（配分計算に使用）
        /// </summary>
        [Precision(18, 2)]
        public decimal? TimeValue { get; set; }

        /// <summary>
        /// クーポンの価値額（標準価値／財務計上の配分基準）
        /// </summary>
        [Precision(18, 2)]
        public decimal? CouponValue { get; set; }

        /// <summary>
        /// ポイントの価値額（標準価値／財務計上の配分基準）
        /// </summary>
        public int PointValue { get; set; }

        /// <summary>
        /// 非売品フラグ
        /// </summary>
        public bool IsNotForSale { get; set; }
        /// <summary>
        /// 返品不可フラグ
        /// </summary>
        public bool IsNotReturnable { get; set; }
        /// <summary>
        /// 在庫管理の有無
        /// </summary>
        public bool ManageInventory { get; set; }

        /// <summary>
        /// 支払方法で一致するものは現金のみ。
        /// </summary>
        public bool CashPurchaseAllowed { get; set; }

        /// <summary>
        /// 支払方法で一致するものはカードのみ。
        /// </summary>
        public bool CardPaymentAllowed { get; set; }
        /// <summary>
        ///支払方法で一致するものは掛売のみ。
        /// </summary>
        public bool CreditPaymentAllowed { get; set; }
        /// <summary>
        /// 支払方法で一致するものはオンアカウントのみ。
        /// </summary>
        public bool OnAccountPaymentAllowed { get; set; }

        /// <summary>
        /// プレミアム返しの可否区分
        /// </summary>
        public bool PremiumReturnAllowed { get; set; }
        /// <summary>
        /// マイレージ交換の可否区分
        /// </summary>
        public bool MileageExchangeAllowed { get; set; }

        /// <summary>
        /// 会員期限（日数：加入日にこの日数を加えた日付までが会員）
        /// </summary>
        public int? ValidityPeriod { get; set; }
        /// <summary>
        /// 在庫切れ状態
        /// </summary>
        public bool? IsDiscontinued { get; set; }


        /// <summary>貸し時間（Golf1 サーブ時間相当）。<see cref="PlayType"/> が <see cref="SaleItemPlayType.TimeRental"/> のときのみ意味を持つ想定。</summary>
        public bool IsTimeRentalPlay() =>
            this.PlayType == SaleItemPlayType.TimeRental;

        /// <summary>球料系のプレー商品か。</summary>
        public bool IsBallRentalPlay() =>
            this.PlayType == SaleItemPlayType.BallRental;

        /// <summary>
        /// The same test as IsTimeRentalPlay, written as an expression tree so it can be used in
        /// Where on a queryable and run in the database.
        /// </summary>
        public static Expression<Func<SaleItem, bool>> IsTimeRentalPlayExpression { get; } =
            si => si.PlayType == SaleItemPlayType.TimeRental;

        /// <summary>
        /// Query form of IsBallRentalPlay.
        /// </summary>
        public static Expression<Func<SaleItem, bool>> IsBallRentalPlayExpression { get; } =
            si => si.PlayType == SaleItemPlayType.BallRental;

        /// <summary>
        /// A null BallValue counts as 0, so a ball-rental item with no ball price set is treated as
        /// pay-later.
        /// </summary>
        public bool IsPayLaterBallLending() =>
            this.PlayType == SaleItemPlayType.BallRental && (this.BallValue ?? 0m) == 0m;

        /// <summary>
        /// Query form of IsPayLaterBallLending. Change both together, or in-memory and database
        /// filtering will disagree.
        /// </summary>
        public static Expression<Func<SaleItem, bool>> IsPayLaterBallLendingExpression { get; } =
            si => si.PlayType == SaleItemPlayType.BallRental && (si.BallValue ?? 0m) == 0m;

        /// <summary>
        /// 後払貸球（球料の単価が 0）は、チェックイン時の数量が 1 以上でも明細・利用台帳の数量を 0 に寄せて保存する。
        /// それ以外はリクエスト数量をそのまま返す。
        /// </summary>
        public int ResolveCheckInPersistedQuantity(int requestedQuantity) =>
            this.IsPayLaterBallLending() ? 0 : requestedQuantity;

        /// <inheritdoc cref="ResolveCheckInPersistedQuantity(int)"/>
        public static int ResolveCheckInPersistedQuantity(SaleItem saleItem, int requestedQuantity)
        {
            // A null item throws rather than yielding a quantity. For a pay-later item a request
            // of 5 becomes 0; any other item returns 5 unchanged.
            ArgumentNullException.ThrowIfNull(saleItem);

            return saleItem.ResolveCheckInPersistedQuantity(requestedQuantity);
        }

        /// <summary>
        /// 後払貸球の利用台帳のみ 0 件でも有効。それ以外は数量 1 以上が必須。
        /// </summary>
        public bool TryValidateCheckInLineRequestQuantity(int requestedQuantity, out string? errorMessage)
        {
            errorMessage = null;
            // Only non-pay-later items are range-checked, and 0 or a negative number fails for
            // them. A pay-later item passes with any value, and ResolveCheckInPersistedQuantity
            // later stores 0 for it.
            if (!this.IsPayLaterBallLending() && requestedQuantity <= 0)
            {
                errorMessage = $"数量は 1 以上である必要があります（商品 ID {this.Id}）。";
                return false;
            }

            return true;
        }

        /// <inheritdoc cref="TryValidateCheckInLineRequestQuantity(int, out string?)"/>
        public static bool TryValidateCheckInLineRequestQuantity(SaleItem? saleItem, int requestedQuantity, out string? errorMessage)
        {
            // Unlike the static ResolveCheckInPersistedQuantity, a null item is reported through
            // the message and a false result instead of by throwing.
            if (saleItem == null)
            {
                errorMessage = "商品が指定されていません。";
                return false;
            }

            return saleItem.TryValidateCheckInLineRequestQuantity(requestedQuantity, out errorMessage);
        }

        /// <summary>
        /// Tax is a per-unit amount, not TaxRate, and a null Price or Tax counts as 0. With Price
        /// 100, Tax 10 and quantity 3, None gives (300, 0), TaxExclusive gives (330, 30) and
        /// TaxInclusive gives (300, 30). Any other TaxType value gets the TaxExclusive result.
        /// </summary>
        public (decimal Amount, decimal TaxAmount) ComputeAmountsForQuantity(int quantity)
        {
            decimal unitPrice = Price ?? 0m;
            decimal taxPerUnit = Tax ?? 0m;
            decimal taxTotal = taxPerUnit * quantity;

            // The quantity is not range-checked here, so a negative quantity gives negative
            // amounts.
            return TaxType switch
            {
                // 非課税: 単価 × 数量 と 税額 0 を分離して明細・帳票に反映
                TaxType.None => (unitPrice * quantity, 0m),

                // 外税: 税抜合計に加え、別列で税額を持つ
                TaxType.TaxExclusive => (unitPrice * quantity + taxTotal, taxTotal),

                // 内税: 金額に税が含まれるため、別列には含まれる税額を表示
                TaxType.TaxInclusive => (unitPrice * quantity, taxTotal),

                _ => (unitPrice * quantity + taxTotal, taxTotal)
            };
        }
    }
}
