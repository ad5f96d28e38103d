using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 打席を使用禁止状況にするリクエスト
/// </summary>
public class UpdateBayProhibitedStatusRequest
{
    /// <summary>
    /// 対象打席ID
    /// </summary>
    [Required]
    public int BayId { get; set; }

    /// <summary>
    /// 使用状況
    /// </summary>
    [Required]
    public BayUsageType Status { get; set; }
}
