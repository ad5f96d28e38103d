/*
 * Validates a cash terminal operation history for creation, stopping at the first failure and
 * returning false with its message.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// 入出金端末操作履歴の整合性の検証ルール（ドメイン）。
/// </summary>
public static class CashTerminalOperationHistoryRules
{
    /// <summary>
    /// 新規登録向けに必須項目を検証します。
    /// </summary>
    public static bool TryValidateForCreate(CashTerminalOperationHistory? history, out string? errorMessage)
    {
        errorMessage = null;

        if (history is null)
        {
            errorMessage = "操作履歴が指定されていません。";
            return false;
        }

        // Enum.IsDefined rejects numeric values cast into the enum that match no named member.
        if (!Enum.IsDefined(typeof(Enums.CashTerminalOperationType), history.OperationType))
        {
            errorMessage = "操作種別が無効です。";
            return false;
        }

        return true;
    }
}
