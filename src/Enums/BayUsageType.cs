namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// ベイ利用種別
/// </summary>
public enum BayUsageType
{
    // 指導同伴者チェックイン
    CheckInTraining,

    // 指導同伴者チェックアウト
    CheckOutTraining,

    // 教習者チェックイン
    CheckInSchool,

    // 教習者チェックアウト
    CheckOutSchool,

    // 点検者チェックイン
    CheckInMaintenance,

    // 点検者チェックアウト
    CheckOutMaintenance,

    // 指導同伴者延長
    ExtendTraining,

    // 教習者延長
    ExtendSchool,

    // 点検者延長
    ExtendMaintenance,

    // 取消
    Cancel,

    // 席移動
    SeatChange,

    // 予約
    Reservation,

    // 終了（予約分）
    EndReservation,

    // 利用禁止
    Prohibited,

    // 利用禁止解除
    EndProhibited
}
