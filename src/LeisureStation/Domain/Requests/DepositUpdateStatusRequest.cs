/*
 * Carries the new status for a deposit, with an optional free-text note.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class DepositUpdateStatusRequest
{
    [Required]
    public DepositStatus Status { get; set; }
    public string? Note { get; set; }
}
