/*
 * Gender choices with implicit values 0, 1 and 2 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;


/// <summary>
/// 性別区分
/// </summary>
public enum Gender
{
    Male,
    Female,
    Other,
}
