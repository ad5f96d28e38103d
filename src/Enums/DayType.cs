using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 日別区分
/// </summary>
public enum DayType
{
    Regular = 0, // 平日

    Holiday = 1,  // 休日

    Special = 2,  // 特別日

    Event = 3,    // イベント

    Maintenance = 4  // メンテナンス
}
