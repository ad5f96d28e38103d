/*
 * Enumerates the seven bay operation kinds; implicit values run 0 to 6 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum BayOperationType
{
    CheckIn,

    CheckOut,

    Swap,

    Cancel,

    Reserve,

    Suspend,

    Resume,
}
