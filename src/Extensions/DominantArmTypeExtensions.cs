/*
 * Turns a dominant arm value into its Japanese display label.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Extensions;

public static class DominantArmTypeExtensions
{
    /// <summary>
    /// 利き腕区分の日本語ラベルを返す
    /// </summary>
    public static string ToJapaneseLabel(this DominantArmType arm)
    {
        // Both is 3, so value 2 is undefined: (DominantArmType)2 falls to the discard arm and
        // returns "2".
        return arm switch
        {
            DominantArmType.Right => "右",
            DominantArmType.Left => "左",
            DominantArmType.Both => "両方",
            _ => arm.ToString()
        };
    }
}
