namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// マイレージポイント区分
/// </summary>
public enum PointType
{
    Add = 0,        // 加算
    Subtract = 1    // 減算
}
