using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum SaleItemType
{
    // 物品販売
    Merchandise,

    // 打席時間売り
    FacilityUse,

    // レンタル
    Rent,

    // ベイランク商品
    BayRankProduct,

    // 入場料
    AdmissionFee,

    // 年会費
    AnnualFee,

    // 月会費
    MonthlyFee,

    // 入会金
    EntranceFee,

    // 認定証発行
    CertificationFee
}
