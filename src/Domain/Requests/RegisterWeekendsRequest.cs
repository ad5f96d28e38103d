/*
 * Carries the year for registering weekends; validation keeps it within 1900 to 2100, with its
 * label and messages taken from resource classes.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class RegisterWeekendsRequest
    {
        [Display(ResourceType = typeof(FieldNames), Name = nameof(FieldNames.Year))]
        [Required(ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Required))]
        [Range(1900, 2100, ErrorMessageResourceType = typeof(ValidationMessages),
            ErrorMessageResourceName = nameof(ValidationMessages.Year_Range))]
        public int Year { get; set; }
    }
}
