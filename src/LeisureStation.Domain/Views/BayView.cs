/*
 * Snapshot of one bay: its number, status, dominant arm, a decimal X/Y position, and reservation
 * and usage times. It also carries the usage minutes, product type, booked and launched ball
 * counts, and optional links to a rank, facility, floor, auto setter unit, member and IC card.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席
/// </summary>
public class BayView
{
    public int Id { get; set; }
    public int Number { get; set; }
    public BayStatusType Status { get; set; }
    public DominantArmType DominantArm { get; set; }
    public decimal X { get; set; }
    public decimal Y { get; set; }
    /// <summary>
    /// These four times are strings rather than DateTime values, so whatever fills them fixes their
    /// format, and callers must parse them before comparing times.
    /// </summary>
    public string? ReservedStartAt { get; set; }
    public string? ReservedEndAt { get; set; }
    public string? StartAt { get; set; }
    public string? EndAt { get; set; }
    public int? UsageSetMinute { get; set; }
    public BayRankProductType? ProductType { get; set; }
    public int? BallBooking { get; set; }
    public int? BallLaunched { get; set; }
    public bool IsVisitor { get; set; }
    public int? BayRankId { get; set; }
    public int? FacilityId { get; set; }
    public int? FloorId { get; set; }
    public int? AutoSetterUnitId { get; set; }
    public int? MemberId { get; set; }
    public MemberView? Member { get; set; }
    public int? IcCardId { get; set; }
    public string? Note { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
