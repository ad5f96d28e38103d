using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 伝票の部分更新リクエスト
    /// </summary>
    public class PatchOrderRequest
    {
        /// <summary>
        /// ステータス
        /// </summary>
        public OrderStatus? Status { get; set; }

        /// <summary>
        /// メモ
        /// </summary>
        public string? Note { get; set; }

        /// <summary>
        /// 支払い方法
        /// </summary>
        public PaymentMethod? PaymentMethod { get; set; }

        /// <summary>
        /// 使用したポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? UsedPoint { get; set; }

        /// <summary>
        /// 使用したプレミアムポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? UsedPremiumPoint { get; set; }

        /// <summary>
        /// 使用したマイレージ
        /// </summary>
        public int? UsedMileage { get; set; }

        /// <summary>
        /// 発行したポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? IssuedPoint { get; set; }

        /// <summary>
        /// 発行したプレミアムポイント
        /// </summary>
        [Precision(18, 2)]
        public decimal? IssuedPremiumPoint { get; set; }

        /// <summary>
        /// 発行したマイレージ
        /// </summary>
        [Precision(18, 2)]
        public decimal? IssuedMileage { get; set; }
    }
}
