/*
 * Lets a bay update proceed unless the bay is on temporary hold tied to a cash terminal, in which
 * case only that same terminal may update it.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// 打席更新の入出金端末仮押さえによる制限ルールです。
/// </summary>
public static class BayTemporaryHoldRules
{
    /// <summary>
    /// 入出金端末への仮押さえ状態の打席に対して更新を許可するか判定します。
    /// </summary>
    /// <param name="status">更新対象の打席状態（検証・登録・更新の対象値）。</param>
    /// <param name="bayCashTerminalId">当該打席に紐づく入出金端末 ID（<see cref="Models.Bay.CashTerminalId"/>）。</param>
    /// <param name="requestingCashTerminalId">リクエストで指定された入出金端末 ID（JWT の端末コードから解決した値）。</param>
    /// <param name="rejectionMessage">却下時のメッセージ（許可時は <c>null</c>）。</param>
    /// <returns>許可するとき <c>true</c>。</returns>
    public static bool IsUpdateAllowed(BayStatusType status, int? bayCashTerminalId, int? requestingCashTerminalId, out string? rejectionMessage)
    {
        // Allowed paths return with the message left null; only the rejection path sets it.
        rejectionMessage = null;

        if (status != BayStatusType.TemporaryHold)
        {
            return true;
        }

        // A held bay with no linked terminal is unrestricted.
        if (!bayCashTerminalId.HasValue)
        {
            return true;
        }

        // A null requesting ID never matches: bay 5 with request 5 passes, while request 7 or null
        // is rejected.
        if (requestingCashTerminalId.HasValue &&
            requestingCashTerminalId.Value == bayCashTerminalId.Value)
        {
            return true;
        }

        rejectionMessage =
            "この打席は別の入出金端末で仮押さえ中です。仮押さえ中は、紐づく端末からのみ更新できます。";
        return false;
    }
}
