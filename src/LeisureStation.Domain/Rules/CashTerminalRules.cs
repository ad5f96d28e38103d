/*
 * Validates a cash terminal and totals the cash it holds. TryValidate checks for null, then a
 * blank name, then the denomination counts, and returns false with the first failure's message.
 * The private helper checks both the register and cash-box counts. SumHeldCashYen totals only the
 * register counts, in yen.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// 入出金端末に関するドメイン検証ルール。
/// </summary>
public static class CashTerminalRules
{
    /// <summary>
    /// 名称・金種枚数の下限など、モデルの整合性を検証します。
    /// </summary>
    public static bool TryValidate(CashTerminal? terminal, out string? errorMessage)
    {
        // Cleared first so the out parameter is null whenever the method returns true.
        errorMessage = null;

        if (terminal is null)
        {
            errorMessage = "入出金端末が指定されていません。";
            return false;
        }

        // Whitespace-only names fail the same as null or empty ones.
        if (string.IsNullOrWhiteSpace(terminal.Name))
        {
            errorMessage = "名称は必須です。";
            return false;
        }

        if (!AreAllCountsNonNegative(terminal))
        {
            errorMessage = "金種別の枚数は 0 以上である必要があります。";
            return false;
        }

        return true;
    }

    /// <summary>
    /// 端末内部（レジ）保管の金銭換算額合計（円）。
    /// </summary>
    public static long SumHeldCashYen(CashTerminal terminal)
    {
        // Each count is multiplied by a long literal, so the products and the sum are long. For
        // example, 3 hundred-yen coins and 2 thousand-yen bills give 2300. Cash-box counts are
        // excluded.
        return terminal.OneYenCoinCount +
               (terminal.FiveYenCoinCount * 5L) +
               (terminal.TenYenCoinCount * 10L) +
               (terminal.FiftyYenCoinCount * 50L) +
               (terminal.HundredYenCoinCount * 100L) +
               (terminal.FiveHundredYenCoinCount * 500L) +
               (terminal.ThousandYenBillCount * 1000L) +
               (terminal.TwoThousandYenBillCount * 2000L) +
               (terminal.FiveThousandYenBillCount * 5000L) +
               (terminal.TenThousandYenBillCount * 10000L);
    }

    /// <summary>
    /// Requires all twenty counts, ten in the register and ten in the cash box, to be zero or more.
    /// The &amp;&amp; chain stops at the first negative count.
    /// </summary>
    private static bool AreAllCountsNonNegative(CashTerminal t)
    {
        return t.OneYenCoinCount >= 0 &&
               t.FiveYenCoinCount >= 0 &&
               t.TenYenCoinCount >= 0 &&
               t.FiftyYenCoinCount >= 0 &&
               t.HundredYenCoinCount >= 0 &&
               t.FiveHundredYenCoinCount >= 0 &&
               t.ThousandYenBillCount >= 0 &&
               t.TwoThousandYenBillCount >= 0 &&
               t.FiveThousandYenBillCount >= 0 &&
               t.TenThousandYenBillCount >= 0 &&
               t.OneYenCoinCountInCashBox >= 0 &&
               t.FiveYenCoinCountInCashBox >= 0 &&
               t.TenYenCoinCountInCashBox >= 0 &&
               t.FiftyYenCoinCountInCashBox >= 0 &&
               t.HundredYenCoinCountInCashBox >= 0 &&
               t.FiveHundredYenCoinCountInCashBox >= 0 &&
               t.ThousandYenBillCountInCashBox >= 0 &&
               t.TwoThousandYenBillCountInCashBox >= 0 &&
               t.FiveThousandYenBillCountInCashBox >= 0 &&
               t.TenThousandYenBillCountInCashBox >= 0;
    }
}
