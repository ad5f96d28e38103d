/*
 * One email entry, converted by ToEntity into a MemberEmail.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員メール要素
/// </summary>
public sealed class MemberEmailRequest
{
    public int Id { get; set; }

    [StringLength(255)]
    public string? Address { get; set; }

    public ContactType ContactType { get; set; }

    [StringLength(100)]
    public string? Title { get; set; }

    public int Priority { get; set; }

    /// <summary>
    /// Address is trimmed, and a null address becomes an empty string rather than null. The other
    /// fields are copied as given.
    /// </summary>
    public MemberEmail ToEntity() => new()
    {
        Id = Id,
        Address = Address?.Trim() ?? string.Empty,
        ContactType = ContactType,
        Title = Title,
        Priority = Priority,
    };
}
