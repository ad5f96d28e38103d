using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 注文を支払い済に更新するリクエスト
/// </summary>
public class MarkOrderPaidRequest
{
    /// <summary>
    /// 支払方法
    /// </summary>
    public PaymentMethod? PaymentMethod { get; set; }
}
