/*
 * One email address of a member, with a contact type, an optional title and an integer Priority,
 * laid out like the address and phone records.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員Eメール
/// </summary>
public class MemberEmailView
{
    public int Id { get; set; }
    public string Address { get; set; } = string.Empty;
    public int MemberId { get; set; }
    public ContactType ContactType { get; set; }
    public string? Title { get; set; }
    public int Priority { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
