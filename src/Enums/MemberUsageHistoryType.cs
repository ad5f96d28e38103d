/*
 * Kinds of member usage history entry, each pinned to an explicit value from 0 to 13, so
 * reordering members keeps their numbers.
 */
namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 会員ご利用履歴区分
/// </summary>
public enum MemberUsageHistoryType
{
    Entry = 0,

    Exit = 1,

    Move = 2,

    Deposit = 3,

    Return = 4,

    ProductSale = 5,

    ProductReturn = 6,

    MileageExchange = 7,

    Reissue = 8,

    Exchange = 9,

    Purchase = 10,

    CashRefund = 11,

    SystemAdjustment = 12,

    Expiration = 13,
}
