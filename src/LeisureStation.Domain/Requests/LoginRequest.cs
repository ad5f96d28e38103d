using Net.Obmeno.LeisureStation.Domain.Resources;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// ログインリクエスト
/// </summary>
public class LoginRequest
{
    /// <summary>
    /// メールアドレス
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = nameof(FieldNames.Email))]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    [EmailAddress(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.EmailAddress))]
    public string Email { get; set; } = string.Empty;

    /// <summary>
    /// パスワード
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = nameof(FieldNames.Password))]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = nameof(ValidationMessages.Required))]
    public string Password { get; set; } = string.Empty;
}
