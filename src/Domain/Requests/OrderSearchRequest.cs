using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 注文検索リクエスト
    /// </summary>
    public class OrderSearchRequest : PaginatedRequestBase
    {
        public OrderSearchRequest()
        {
            SortBy = "createdAt";
            SortDescending = true;
        }

        /// <summary>
        /// 開始日
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// 終了日
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public OrderStatus? Status { get; set; }

        /// <summary>
        /// 支払い方法
        /// </summary>
        public PaymentMethod? PaymentMethod { get; set; }

        /// <summary>
        /// ビジタ伝票のみ検索するか（IChargingRecordのPlayScheduledAtがnull）
        /// 通常店舗利用の伝票には会員が紐づかない状態があり、その検索時に使う。
        /// </summary>
        public bool VisitorsOnly { get; set; }

        /// <summary>
        /// 会員ID
        /// </summary>
        public int? MemberId { get; set; }

        /// <summary>
        /// 会員番号
        /// </summary>
        public string? MemberNumber { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 注文ID
        /// </summary>
        public int? OrderId { get; set; }
        
        public bool Paged { get; set; } = false;

        /// <summary>
        /// RelationCodeは会館運用_データ移行.xlsx「顧客情報・予約情報」シート12-J列参照
        /// </summary>
        public bool? RelationCodeExists { get; set; } = false;
    }
}
