/*
 * Holds a password change: the current password, the new one and its confirmation, with labels and
 * messages taken from resources.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class ChangePasswordRequest
{
    [Display(ResourceType = typeof(FieldNames), Name = "CurrentPassword")]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Required")]
    public string CurrentPassword { get; set; } = string.Empty;

    /// <summary>
    /// Must be 1 to 255 characters long; the length check names no resource message, so it reports
    /// the default DataAnnotations text.
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "NewPassword")]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Required")]
    [StringLength(255, MinimumLength = 1)]
    public string NewPassword { get; set; } = string.Empty;

    /// <summary>
    /// Compare fails unless this equals NewPassword exactly, letter case included, and then gives
    /// the Compare_PasswordMismatch message.
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "ConfirmPassword")]
    [Required(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Required")]
    [Compare(nameof(NewPassword), ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Compare_PasswordMismatch")]
    public string ConfirmPassword { get; set; } = string.Empty;
}
