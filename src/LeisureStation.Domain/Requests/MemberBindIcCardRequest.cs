using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// ICカード紐付けリクエスト
/// </summary>
public class MemberBindIcCardRequest
{
    /// <summary>
    /// 紐付けたいICカードのシリアルナンバー
    /// </summary>
    [Required]
    public string SerialNumber { get; set; } = default!;
}
