/*
 * Outcome of a check-in, with a success flag, a message that starts empty, a bay, and a nullable
 * order id, total and balance.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Framework;

public class CheckInResult
{
    public bool Success { get; set; }

    public string Message { get; set; } = string.Empty;

    public int? OrderId { get; set; }

    public Bay Bay { get; set; }

    public decimal? TotalAmount { get; set; }

    public decimal? BalanceAmount { get; set; }
}
