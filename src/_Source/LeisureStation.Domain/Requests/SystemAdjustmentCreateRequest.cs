using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>システム調整登録リクエスト</summary>
public class SystemAdjustmentCreateRequest
{
    /// <summary>会員 ID</summary>
    [Required]
    [Range(1, int.MaxValue, ErrorMessage = "会員 ID は 1 以上を指定してください。")]
    public int MemberId { get; set; }

    /// <summary>ポイント増減値</summary>
    public int Point { get; set; }

    /// <summary>マイレージ増減値</summary>
    public int Mileage { get; set; }

    /// <summary>プレミアムポイント増減値</summary>
    [Precision(18, 2)]
    public decimal PremiumPoint { get; set; }

    /// <summary>備考</summary>
    [StringLength(1000)]
    public string? Note { get; set; }

    /// <summary>担当者 ID</summary>
    public int? StaffId { get; set; }

    /// <summary>実施日時</summary>
    public DateTime? ExecutedAt { get; set; }
}
