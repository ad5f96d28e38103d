/*
 * Validates a member usage history for creation and returns false with the first failure's
 * message. It checks for null, then a member ID of zero or less, then a history type not defined
 * in the enum.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// 会員利用履歴の整合性の検証ルール（ドメイン）。
/// </summary>
public static class MemberUsageHistoryRules
{
    /// <summary>
    /// 新規登録向けに必須項目を検証します。
    /// </summary>
    public static bool TryValidate(MemberUsageHistory? history, out string? errorMessage)
    {
        errorMessage = null;

        if (history is null)
        {
            errorMessage = "会員利用履歴が指定されていません。";
            return false;
        }

        if (history.MemberId <= 0)
        {
            errorMessage = "会員IDが不正です。";
            return false;
        }

        if (!Enum.IsDefined(typeof(Enums.MemberUsageHistoryType), history.HistoryType))
        {
            errorMessage = "会員利用履歴種別が不正です。";
            return false;
        }

        return true;
    }
}
