/*
 * Maps each bay rank product type to its Japanese display label.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Extensions;

public static class BayRankProductTypeExtensions
{
    public static string ToJapaneseLabel(this BayRankProductType type)
    {
        // An undefined value skips the three named arms and comes back as its ToString text, so
        // (BayRankProductType)7 gives "7".
        return type switch
        {
            BayRankProductType.AdmissionFee => "入場料",
            BayRankProductType.TimeRental => "打席時間貸",
            BayRankProductType.BallRental => "ボール貸",
            _ => type.ToString()
        };
    }
}
