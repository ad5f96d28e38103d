/*
 * Maps product create and update input onto a SaleItem model. Both request types inherit their
 * fields and a single mapping from SaleItemWriteRequestBase, so they build identical models.
 * Neither sets an id: the model always carries Id 0. Any identification of the row to overwrite on
 * update therefore has to come from outside this mapping. Length and required checks are data
 * annotations and only take effect if the input is validated before mapping.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>商品ID指定による新規登録</summary>
    public class SaleItemCreateRequest : SaleItemWriteRequestBase
    {
        /// <summary>
        /// Returns the shared mapping as is.
        /// </summary>
        public SaleItem ToSaleItem()
        {
            return ToSaleItemModel();
        }
    }

    /// <summary>
    /// 商品更新（指定した ID の行を書き換える。
    /// </summary>
    public class SaleItemUpdateRequest : SaleItemWriteRequestBase
    {
        /// <summary>
        /// Uses the same mapping as creation, so nothing in the returned model marks it as an
        /// update.
        /// </summary>
        public SaleItem ToSaleItem()
        {
            return ToSaleItemModel();
        }
    }

    /// <summary>
    /// 商品創作リクエストの共通フィールドと変換処理。
    /// </summary>
    public abstract class SaleItemWriteRequestBase
    {
        /// <summary>
        /// Required and at most 100 characters, but only through annotations; ToSaleItemModel
        /// copies whatever value is present.
        /// </summary>
        [Required(ErrorMessage = "商品名が必須です。")]
        [StringLength(100)]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Nullable; a missing type is copied as null.
        /// </summary>
        public SaleItemType? Type { get; set; }

        [StringLength(2000)]
        public string? DisplayName { get; set; }

        /// <summary>
        /// Price and MemberPrice may both be null and are copied without a fallback between them.
        /// </summary>
        public decimal? Price { get; set; }
        public decimal? MemberPrice { get; set; }

        /// <summary>
        /// Defaults to TaxExclusive when the input leaves it out.
        /// </summary>
        public TaxType TaxType { get; set; } = TaxType.TaxExclusive;

        //会員商品だとnullもありそう
        public decimal? Tax { get; set; }

        /// <summary>税率（パーセント）。例: 10 は 10%。null の場合は税額計算に使わない。</summary>
        public decimal? TaxRate { get; set; }

        /// <summary>
        /// Copied unchanged; no default is applied.
        /// </summary>
        public int? Quantity { get; set; }

        [StringLength(50)]
        public string? Code { get; set; }

        [StringLength(255)]
        public string? Description { get; set; }

        public int? SaleCategoryItemId { get; set; }
        public int? MembershipCategoryId { get; set; }
        /// <summary>
        /// Not nullable, so an omitted page number becomes 0.
        /// </summary>
        public int PageNumber { get; set; }

        [StringLength(100)]
        public string? Color { get; set; }

        /// <summary>
        /// Priority, play type and applicable day kind are copied as given, including null.
        /// </summary>
        public int? Priority { get; set; }
        public SaleItemPlayType? PlayType { get; set; }
        public SaleItemApplicableDayKind? ApplicableDayKind { get; set; }

        /// <summary>
        /// Ball, time and coupon values are copied as given, including null.
        /// </summary>
        public decimal? BallValue { get; set; }
        public decimal? TimeValue { get; set; }
        public decimal? CouponValue { get; set; }

        /// <summary>DigiQ: NULLのとき 0 として登録</summary>
        public int PointValue { get; set; }

        /// <summary>
        /// Both flags default to false when omitted.
        /// </summary>
        public bool IsNotForSale { get; set; }
        public bool IsNotReturnable { get; set; }

        /// <summary>
        /// Inventory management and the four payment permissions default to true, so leaving them
        /// out enables them; only an explicit false turns one off.
        /// </summary>
        public bool ManageInventory { get; set; } = true;
        public bool CashPurchaseAllowed { get; set; } = true;
        public bool CardPaymentAllowed { get; set; } = true;
        public bool CreditPaymentAllowed { get; set; } = true;
        public bool OnAccountPaymentAllowed { get; set; } = true;

        /// <summary>
        /// Premium return and mileage exchange default to false and must be turned on explicitly.
        /// </summary>
        public bool PremiumReturnAllowed { get; set; }
        public bool MileageExchangeAllowed { get; set; }

        /// <summary>有効期限（月）。null・0・負数は満了しない（<see cref="SaleItem.ValidityPeriod"/> と同じ）。</summary>
        public int? ValidityPeriod { get; set; }

        /// <summary>
        /// Builds a new SaleItem field by field. ValidityPeriod is passed through unchanged, so
        /// null, 0 or negative keep their "never expires" meaning. SaleItem members not listed keep
        /// their own defaults.
        /// </summary>
        protected SaleItem ToSaleItemModel()
        {
            // Id is fixed at 0 whichever derived request calls this.
            return new SaleItem
            {
                Id = 0,
                Type = Type,
                Name = Name,
                DisplayName = DisplayName,
                Price = Price,
                MemberPrice = MemberPrice,
                TaxType = TaxType,
                Tax = Tax,
                TaxRate = TaxRate,
                Quantity = Quantity,
                Code = Code,
                Description = Description,
                SaleCategoryItemId = SaleCategoryItemId,
                MembershipCategoryId = MembershipCategoryId,
                PageNumber = PageNumber,
                Color = Color,
                Priority = Priority,
                PlayType = PlayType,
                ApplicableDayKind = ApplicableDayKind,
                BallValue = BallValue,
                TimeValue = TimeValue,
                CouponValue = CouponValue,
                PointValue = PointValue,
                IsNotForSale = IsNotForSale,
                IsNotReturnable = IsNotReturnable,
                ManageInventory = ManageInventory,
                CashPurchaseAllowed = CashPurchaseAllowed,
                CardPaymentAllowed = CardPaymentAllowed,
                CreditPaymentAllowed = CreditPaymentAllowed,
                OnAccountPaymentAllowed = OnAccountPaymentAllowed,
                PremiumReturnAllowed = PremiumReturnAllowed,
                MileageExchangeAllowed = MileageExchangeAllowed,
                ValidityPeriod = ValidityPeriod
            };
        }
    }
}
