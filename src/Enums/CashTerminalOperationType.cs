namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 釣銭準備金端末操作種別
/// </summary>
public enum CashTerminalOperationType
{
    /// <summary>
    /// 釣銭準備金
    /// </summary>
    ChangeFundReserve,

    /// <summary>
    /// 紙幣一括補充
    /// </summary>
    BanknoteDispenserFullCollection,

    /// <summary>
    /// 硬貨一括補充
    /// </summary>
    CoinDispenserFullCollection,

    /// <summary>
    /// 紙幣一括回収
    /// </summary>
    BanknoteSafeFullCollection,

    /// <summary>
    /// 枚数指定回収
    /// </summary>
    SpecifiedCountCollection,

    /// <summary>
    /// 支払
    /// </summary>
    Payment,

    /// <summary>
    /// 両替
    /// </summary>
    Exchange,

    /// <summary>
    /// ポイント預入
    /// </summary>
    PointDeposit,

    /// <summary>
    /// ポイント戻入
    /// </summary>
    PointRefund,

    /// <summary>
    /// 釣銭
    /// </summary>
    Return,

    /// <summary>
    /// 点検
    /// </summary>
    Audit,

    /// <summary>
    /// 同期
    /// </summary>
    Sync
}
