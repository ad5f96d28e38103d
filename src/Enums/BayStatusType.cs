using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum BayStatusType
{
    WaitingToOpen,      // オープン待ち

    Available,         // 利用可能

    TemporaryHold,     // 仮押さえ

    Reserved,           // 予約中

    WaitingToStart, // 開始待ち

    InUse,      // 利用中

    WaitingToExit, // 退出待ち

    ServiceSuspended, // 利用停止中
}
