/*
 * One of a member's addresses. Every part of the address is an optional string, and the record has
 * a contact type, an optional title and an integer Priority for ordering the member's addresses.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員住所
/// </summary>
public class MemberAddressView
{
    public int Id { get; set; }
    public int MemberId { get; set; }
    public string? ZipCode { get; set; }
    public string? Prefecture { get; set; }
    public string? City { get; set; }
    public string? Town { get; set; }
    public ContactType ContactType { get; set; }
    public string? Title { get; set; }
    public int Priority { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
