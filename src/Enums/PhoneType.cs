using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 電話番号区分
/// </summary>
public enum PhoneType
{

    Fixed,    // 固定電話

    Mobile,    // 携帯電話

    Fax     // ファックス番号
}
