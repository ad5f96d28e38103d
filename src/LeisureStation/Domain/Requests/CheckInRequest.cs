/*
 * Check-in payload: optional member or IC card, totals, tax and order lines.
 */
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class CheckInRequest
{
    public int? MemberId { get; set; }
    [StringLength(50)]
    public string? IcCardNumber { get; set; }
    [Required]
    public decimal TotalAmount { get; set; }
    [Required]
    public decimal TaxAmount { get; set; }
    /// <summary>
    /// Defaults to empty, so it is not null when omitted.
    /// </summary>
    public IList<CheckInOrderLineRequest> OrderItems { get; set; } = [];
}
