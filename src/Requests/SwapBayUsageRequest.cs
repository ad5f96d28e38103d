using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 打席交換リクエスト
/// </summary>
public class SwapBayUsageRequest
{
    /// <summary>
    /// 交換先打席 ID
    /// </summary>
    [Required]
    public int TargetBayId { get; set; }

    /// <summary>
    /// 交換担当者 ID
    /// </summary>
    public int? StaffId { get; set; }

    /// <summary>
    /// 交換時のメモ（任意）
    /// </summary>
    [StringLength(1024)]
    public string? Note { get; set; }
}
