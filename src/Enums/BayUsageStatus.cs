namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// ベイ利用状態を表す列挙型
/// </summary>
public enum BayUsageStatus
{
    /// <summary>
    /// 予約中
    /// </summary>
    Reserved,

    /// <summary>
    /// 代金支払待ち
    /// </summary>
    PaymentPending,

    /// <summary>
    /// チェックイン待ち
    /// </summary>
    CheckInPending,

    /// <summary>
    /// 利用中
    /// </summary>
    InUse,

    /// <summary>
    /// 利用終了
    /// </summary>
    Completed,
    
    Prohibited
}
