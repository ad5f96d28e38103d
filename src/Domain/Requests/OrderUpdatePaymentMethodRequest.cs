using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    ///     支払い方法のみ更新する部分更新リクエスト
    /// </summary>
    public class OrderUpdatePaymentMethodRequest
    {
        /// <summary>
        ///     支払い方法（必須）
        /// </summary>
        [Required] public PaymentMethod? PaymentMethod { get; set; }
    }
}
