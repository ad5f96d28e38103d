/*
 * Check-out payload: member, bay, optional order and order lines, staff, a note of at most 1024
 * characters, and payment details.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class CheckOutRequest
{
    public int MemberId { get; set; }
    public int BayId { get; set; }
    public int? OrderId { get; set; }
    public IEnumerable<CheckInOrderItemRequest>? OrderItems { get; set; }
    public int? StaffId { get; set; }
    [StringLength(1024)]
    public string? Note { get; set; }
    /// <summary>
    /// Both enums are nullable, so omitting them leaves null rather than the enum's zero value.
    /// </summary>
    public PaymentMethod? PaymentMethod { get; set; }
    public OrderStatus? OrderStatus { get; set; }
}
