using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;


/// <summary>
/// 有効日区分
/// </summary>
public enum SaleItemApplicableDayKind
{
    Holiday,    // 休日

    Weekday,     // 平日

    Both,         // 両方

}
