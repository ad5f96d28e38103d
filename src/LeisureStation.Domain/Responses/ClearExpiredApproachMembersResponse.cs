/*
 * Reports how many expired approach members a clear operation removed.
 */
namespace Net.Obmeno.LeisureStation.Domain.Responses;

public sealed class ClearExpiredApproachMembersResponse
{
    public int ClearedCount { get; init; }
}
