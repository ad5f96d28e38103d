/*
 * One check-in line: an item id and a quantity of zero or more.
 */
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class CheckInOrderLineRequest
{
    [Required]
    public int ItemId { get; set; }
    [Range(0, int.MaxValue)]
    public int Quantity { get; set; }
}
