using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// IC カードの割り当てリクエスト。
/// </summary>
public class AssignIcCardRequest
{
    /// <summary>
    /// IC カード ID。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.CardId),
        ResourceType = typeof(FieldNames)
    )]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Range(
        1, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Invalid)
    )]
    public int CardId { get; set; }

    /// <summary>
    /// 割り当てる打席 ID。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.BayId),
        ResourceType = typeof(FieldNames)
    )]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Range(
        1, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Invalid)
    )]
    public int BayId { get; set; }

    /// <summary>
    /// 会員 ID（入場者が会員の場合）。
    /// </summary>
    [Display(
        Name = nameof(FieldNames.MemberId),
        ResourceType = typeof(FieldNames)
    )]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [Range(
        1, int.MaxValue,
        ErrorMessageResourceType = typeof(ValidationMessages),
        ErrorMessageResourceName = nameof(ValidationMessages.Range_Invalid)
    )]
    public int MemberId { get; set; }
}
