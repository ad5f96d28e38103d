using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// ベイランク商品タイプ
/// </summary>
public enum BayRankProductType
{
    AdmissionFee,   // 入場料

    TimeRental,   // 打席時間貸

    BallRental,   // ボール貸
}
