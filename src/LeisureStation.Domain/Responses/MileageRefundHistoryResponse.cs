/*
 * Describes one mileage refund entry: the mileage and when it ran, the member with an optional
 * name and number, optional order and cash terminal ids, and nullable audit times.
 */
using System;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

public class MileageRefundHistoryResponse
{
    public int Id { get; set; }
    public DateTime ExecutedAt { get; set; }
    public int Mileage { get; set; }
    public int MemberId { get; set; }
    public string? MemberName { get; set; }
    public string? MemberNo { get; set; }
    public int? OrderId { get; set; }
    public int? CashTerminalId { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
