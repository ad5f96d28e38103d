/*
 * A member's full profile: numbers, names, birth parts, registration, contact and address fields,
 * status flags, notes, an IC card number and payment dates.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員
/// </summary>
public class MemberView
{
    public int Id { get; set; }
    /// <summary>
    /// This defaults to "0000000" rather than empty, so a new object already has a seven-character
    /// number.
    /// </summary>
    public string Number { get; set; } = "0000000";
    public string? OldNumber { get; set; }
    public string? Name { get; set; }
    public string? Alias { get; set; }
    public string? NameSpelling { get; set; }
    /// <summary>
    /// Birth year, month and day are separate nullable strings, so a partial birth date can be
    /// stored and callers must parse the parts.
    /// </summary>
    public string? BirthYear { get; set; }
    public string? BirthMonth { get; set; }
    public string? BirthDay { get; set; }
    public DateTime? RegisterDate { get; set; }
    public Gender? Gender { get; set; }
    public CardType? CardType { get; set; }
    public string? Email { get; set; }
    public string? PhoneNumber { get; set; }
    public string? ZipCode { get; set; }
    public string? Prefecture { get; set; }
    public string? City { get; set; }
    public string? Town { get; set; }
    /// <summary>
    /// IsLeftHanded and HasWarning are nullable, so unknown stays apart from false. IsDmEnabled,
    /// IsBanned, IsTerminated and IsPaymentOverdue default to false.
    /// </summary>
    public bool? IsLeftHanded { get; set; }
    public bool IsDmEnabled { get; set; }
    public bool? HasWarning { get; set; }
    public bool IsBanned { get; set; }
    public bool IsTerminated { get; set; }
    public DateTime? LegalExpiryOn { get; set; }
    public string? Note { get; set; }
    public string? WarningNote { get; set; }
    public string? IcCardNumber { get; set; }
    public DateTime? LastPaymentDate { get; set; }
    public DateTime? NextPaymentDueDate { get; set; }
    public bool IsPaymentOverdue { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
