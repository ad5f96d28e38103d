namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 締め処理種類
/// </summary>
public enum ClosingType
{
    Normal = 0,
    OperationStart = 9
}
