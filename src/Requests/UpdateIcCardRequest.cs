using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// IC カード紐付けリクエスト
/// </summary>
public class UpdateIcCardRequest
{
    /// <summary>
    /// 紐付ける IC カード ID（null は紐付け解除）
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "IcCardId")]
    [Range(1, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Invalid")]
    public int? IcCardId { get; set; }
}
