/*
 * Descriptive record for a facility: a name, contact and address details, a registration number,
 * web and email addresses, a system code and a default locale. Every field except the name is
 * optional.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 施設
/// </summary>
public class FacilityView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? PostalCode { get; set; }
    public string? Address { get; set; }
    public string? PhoneNumber { get; set; }
    public string? FaxNumber { get; set; }
    public string? BusinessRegistrationNumber { get; set; }
    public string? Url { get; set; }
    public string? EmailAddress { get; set; }
    public string? SystemCode { get; set; }
    /// <summary>
    /// This is a free string; nothing here checks that it is a valid culture name.
    /// </summary>
    public string? DefaultLocale { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
