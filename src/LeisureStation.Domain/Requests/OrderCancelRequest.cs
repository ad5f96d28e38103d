using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 注文の取消リクエスト。
/// 理由（必須）と担当スタッフ（必須）をリクエストから受け取ります。
/// </summary>
public class OrderCancelRequest
{
    /// <summary>取消の理由（必須・1000 文字以内）。</summary>
    [Required(AllowEmptyStrings = false, ErrorMessage = "理由が必須です。")]
    [StringLength(1000)]
    public string? Reason { get; set; }

    /// <summary>取消を操作したスタッフ ID（必須）。</summary>
    [Required(ErrorMessage = "担当スタッフIDが必須です。")]
    [Range(1, int.MaxValue, ErrorMessage = "担当スタッフIDは1以上である必要があります。")]
    public int? StaffId { get; set; }
}
