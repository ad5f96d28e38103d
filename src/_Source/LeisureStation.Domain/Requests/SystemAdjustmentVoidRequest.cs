using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>システム調整無効化リクエスト</summary>
public class SystemAdjustmentVoidRequest
{
    /// <summary>取消担当者 ID</summary>
    public int? StaffId { get; set; }

    /// <summary>取消理由</summary>
    [StringLength(1000)]
    public string? Note { get; set; }
}
