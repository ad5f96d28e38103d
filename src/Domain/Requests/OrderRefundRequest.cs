using System;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 注文返品リクエスト
    /// </summary>
    public class OrderRefundRequest
    {
        /// <summary>
        /// 返品対応スタッフID（必須、1以上）
        /// </summary>
        [Required(ErrorMessage = "返品対応スタッフIDが必須です。")]
        [Range(1, int.MaxValue, ErrorMessage = "返品対応スタッフIDは1以上である必要があります。")]
        public int? ReturnStaffId { get; set; }

        /// <summary>
        /// 返品日（省略可能、指定しない場合は現在日時を使用）
        /// </summary>
        public DateTime? ReturnDate { get; set; }

        /// <summary>
        /// 備考（必須）
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "備考が必須です。")]
        [StringLength(1000)]
        public string Note { get; set; } = string.Empty;
    }
}
