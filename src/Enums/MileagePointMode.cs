using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// マイレージ付与モード
/// </summary>
public enum MileagePointMode
{

    // 個別の商品でポイント計算
    SpecificProduct,   

    // 全体でポイント計算
    AllProduct
}
