using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// マイレージ交換先区分
/// </summary>
public enum MileageExchangeDestination
{
    // プレミアム
    Premium,

    // ノーマル
    Normal
}
