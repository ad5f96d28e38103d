using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 利き腕区分
/// </summary>
public enum DominantArmType
{
    Right,    // 右
    Left,     // 左 
    Both = 3  // 両方
}
