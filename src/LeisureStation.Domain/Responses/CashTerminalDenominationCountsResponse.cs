/*
 * Presents the per-denomination coin and bill counts of a cash terminal, built from a stored
 * CashTerminalBalance in one of two views. FromStorage copies the balance's main counters.
 * FromCashBox copies the matching InCashBox counters into the same ten fields, so one response
 * type can describe either the main holdings or the cash box contents. Properties are init-only,
 * so the counts are fixed once the factory returns.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary><see cref="CashTerminalBalance"/> の金種枚数。</summary>
public sealed record CashTerminalDenominationCountsResponse
{
    /// <summary>
    /// The ten counts run from the one-yen coin to the ten-thousand-yen bill, and no yen total is
    /// computed here. Being a record, two responses with identical counts compare equal.
    /// </summary>
    public int OneYenCoinCount { get; init; }

    public int FiveYenCoinCount { get; init; }

    public int TenYenCoinCount { get; init; }

    public int FiftyYenCoinCount { get; init; }

    public int HundredYenCoinCount { get; init; }

    public int FiveHundredYenCoinCount { get; init; }

    public int ThousandYenBillCount { get; init; }

    public int TwoThousandYenBillCount { get; init; }

    public int FiveThousandYenBillCount { get; init; }

    public int TenThousandYenBillCount { get; init; }

    /// <summary>
    /// Each field is copied one-to-one from the balance's non-cash-box counter. A null balance
    /// throws, since every counter is read from it. For example, a balance with OneYenCoinCount 12
    /// and OneYenCoinCountInCashBox 3 gives OneYenCoinCount 12 here but 3 from FromCashBox.
    /// </summary>
    public static CashTerminalDenominationCountsResponse FromStorage(CashTerminalBalance b) =>
        new()
        {
            OneYenCoinCount = b.OneYenCoinCount,
            FiveYenCoinCount = b.FiveYenCoinCount,
            TenYenCoinCount = b.TenYenCoinCount,
            FiftyYenCoinCount = b.FiftyYenCoinCount,
            HundredYenCoinCount = b.HundredYenCoinCount,
            FiveHundredYenCoinCount = b.FiveHundredYenCoinCount,
            ThousandYenBillCount = b.ThousandYenBillCount,
            TwoThousandYenBillCount = b.TwoThousandYenBillCount,
            FiveThousandYenBillCount = b.FiveThousandYenBillCount,
            TenThousandYenBillCount = b.TenThousandYenBillCount,
        };

    /// <summary>金庫内枚数の表現</summary>
    public static CashTerminalDenominationCountsResponse FromCashBox(CashTerminalBalance b) =>
        new()
        {
            OneYenCoinCount = b.OneYenCoinCountInCashBox,
            FiveYenCoinCount = b.FiveYenCoinCountInCashBox,
            TenYenCoinCount = b.TenYenCoinCountInCashBox,
            FiftyYenCoinCount = b.FiftyYenCoinCountInCashBox,
            HundredYenCoinCount = b.HundredYenCoinCountInCashBox,
            FiveHundredYenCoinCount = b.FiveHundredYenCoinCountInCashBox,
            ThousandYenBillCount = b.ThousandYenBillCountInCashBox,
            TwoThousandYenBillCount = b.TwoThousandYenBillCountInCashBox,
            FiveThousandYenBillCount = b.FiveThousandYenBillCountInCashBox,
            TenThousandYenBillCount = b.TenThousandYenBillCountInCashBox,
        };
}
