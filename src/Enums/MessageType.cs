namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// メッセージの種別
/// </summary>
public enum MessageType
{
    Normal,
    Warning
}
