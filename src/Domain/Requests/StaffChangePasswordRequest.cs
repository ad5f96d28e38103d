/*
 * Carries a staff password change as the current password, a new password and its confirmation.
 * Each field is required and takes its label and error text from the FieldNames and
 * ValidationMessages resources. Validation checks that each value is present, that the new
 * password fits the length limit and that the confirmation matches it.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StaffChangePasswordRequest
    {
        [Display(ResourceType = typeof(FieldNames),
            Name = nameof(FieldNames.CurrentPassword))]
        [Required(ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Required))]
        public string CurrentPassword { get; set; } = string.Empty;

        /// <summary>
        /// StringLength caps the new password at 255 characters; the minimum of 1 overlaps
        /// Required, which already rejects an empty string.
        /// </summary>
        [Display(ResourceType = typeof(FieldNames),
            Name = nameof(FieldNames.NewPassword))]
        [Required(ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Required))]
        [StringLength(255, MinimumLength = 1)]
        public string NewPassword { get; set; } = string.Empty;

        /// <summary>
        /// Compare looks up NewPassword by its name in this string, so renaming that property means
        /// changing this argument too; a mismatch reports Compare_PasswordMismatch.
        /// </summary>
        [Display(ResourceType = typeof(FieldNames),
            Name = nameof(FieldNames.ConfirmPassword))]
        [Required(ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Required))]
        [Compare("NewPassword", ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Compare_PasswordMismatch))]
        public string ConfirmPassword { get; set; } = string.Empty;
    }
}
