/*
 * One phone number of a member, stored as a string, with a contact type, an optional title and an
 * integer Priority, as in the email and address records.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員電話番号
/// </summary>
public class MemberPhoneView
{
    public int Id { get; set; }
    public string Number { get; set; } = string.Empty;
    public int MemberId { get; set; }
    public ContactType ContactType { get; set; }
    public string? Title { get; set; }
    public int Priority { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
