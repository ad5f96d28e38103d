namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 預り金ステータス
/// </summary>
public enum DepositStatus
{
    /// <summary>
    /// 未支払い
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
    /// 払い戻し済
    /// </summary>
    Refunded
} 
