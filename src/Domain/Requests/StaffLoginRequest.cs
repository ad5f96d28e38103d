/*
 * Carries the password for a staff login; it must be set when the object is created, must be
 * present and may have at most 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StaffLoginRequest
    {
        [Display(ResourceType = typeof(FieldNames), Name = nameof(FieldNames.Password))]
        [Required(ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Required))]
        [StringLength(255)]
        public required string Password { get; set; }
    }
}
