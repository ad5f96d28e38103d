/*
 * Course states whose implicit values run 0 to 3 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum CourseStatusType
{
    // 予約中
    Scheduled,

    // キャンセル
    Cancelled,

    // 終了
    Completed,

    // 使用中
    InProgress
}
