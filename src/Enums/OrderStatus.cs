namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 注文ステータス
/// </summary>
public enum OrderStatus
{
    /// <summary>
    /// 未払い
    /// </summary>
    Pending,

    /// <summary>
    /// 支払い済
    /// </summary>
    Paid,

    /// <summary>
    /// キャンセル
    /// </summary>
    Cancelled,

    /// <summary>
    /// 返金済
    /// </summary>
    Refunded
}
