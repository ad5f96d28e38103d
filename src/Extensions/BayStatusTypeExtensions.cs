/*
 * Converts a bay status into its Japanese display label, with one label for each declared status.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Extensions;

public static class BayStatusTypeExtensions
{
    public static string ToJapaneseLabel(this BayStatusType status)
    {
        // The discard arm only catches integers cast to BayStatusType that match no member, and
        // returns the number as text, so (BayStatusType)99 gives "99".
        return status switch
        {
            BayStatusType.WaitingToOpen => "オープン待ち",
            BayStatusType.Available => "利用可能",
            BayStatusType.TemporaryHold => "仮押さえ",
            BayStatusType.Reserved => "予約中",
            BayStatusType.WaitingToStart => "開始待ち",
            BayStatusType.InUse => "利用中",
            BayStatusType.WaitingToExit => "退出待ち",
            BayStatusType.ServiceSuspended => "利用停止中",
            _ => status.ToString()
        };
    }
}
