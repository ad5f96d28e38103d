namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 売上商品プレイタイプ
/// </summary>
public enum SaleItemPlayType
{
    BallRental = 0,    // ボール貸
    TimeRental = 1     // 時間貸
}
