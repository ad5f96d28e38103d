/*
 * One logged operation on a bay, carrying the bay id, an optional usage id with an optional loaded
 * BayUsageView, the operation type and an optional staff id.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席操作履歴
/// </summary>
public class BayOperationHistoryView
{
    public int Id { get; set; }
    public int BayId { get; set; }
    public int? BayUsageId { get; set; }
    /// <summary>
    /// This may be null even when BayUsageId is set, and nothing here keeps the two in step.
    /// </summary>
    public BayUsageView? BayUsage { get; set; }
    public DateTime ExecutedAt { get; set; }
    public BayOperationType OperationType { get; set; }
    public int? StaffId { get; set; }
    public string? Note { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
