using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 小数点端数処理
/// </summary>
public enum RoundingMode
{
    // 四捨五入
    RoundHalfUp,      

    // 切り捨て
    Truncate,         

    // 切り上げ
    Ceiling    
}
