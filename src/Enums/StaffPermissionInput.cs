/*
 * Two permission registration modes, where Normal is 0 and All is 1.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 権限登録区分
/// </summary>
public enum StaffPermissionInput
{
    Normal,
    All
}
