using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 連絡先区分
/// </summary>
public enum ContactType
{
    Home,     // 宅

    Work,       // 勤務

    Other       // その他
}
