/*
 * One closing run, recording when it ran, the day it closes, its type, and an optional facility,
 * cash terminal and staff. It holds the required money figures Balance and ChangeMoney, the
 * weather and temperatures, nullable visitor counts by group, time band and tax exemption, and
 * ticket counts with a service ticket amount.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 締め処理
/// </summary>
public class ClosingView
{
    public int Id { get; set; }
    public DateTime ExecutedAt { get; set; }
    /// <summary>
    /// ExecutedAt is when the run happened. ClosingOn is a DateOnly for the day being closed and
    /// may be null.
    /// </summary>
    public DateOnly? ClosingOn { get; set; }
    public ClosingType ClosingType { get; set; }
    public int? FacilityId { get; set; }
    public int? CashTerminalId { get; set; }
    public int? StaffId { get; set; }
    public string? Weather { get; set; }
    public decimal? MaxTemperature { get; set; }
    public decimal? MinTemperature { get; set; }
    /// <summary>
    /// Balance and ChangeMoney are the only non-nullable amounts here. The counts below are all
    /// nullable, so an unset count stays distinct from zero.
    /// </summary>
    public decimal Balance { get; set; }
    public decimal ChangeMoney { get; set; }
    public int? FemaleCount { get; set; }
    public int? EarlyMorningCount { get; set; }
    public int? TwilightCount { get; set; }
    public int? NightCount { get; set; }
    public int? JuniorCount { get; set; }
    public int? JuniorSchoolCount { get; set; }
    public int? LastStartTime { get; set; }
    public int? TaxExemptUnder18Count { get; set; }
    public int? TaxExemptOver70Count { get; set; }
    public int? TaxExemptDisabledCount { get; set; }
    public int? TaxExemptSchoolCount { get; set; }
    public int? TaxExemptCount { get; set; }
    public int? BsSchoolCount { get; set; }
    public int? PlayTicketCount { get; set; }
    public int? ServiceTicketCount { get; set; }
    public decimal? ServiceTicketAmount { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
