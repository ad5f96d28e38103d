/*
 * One phone entry, converted by ToEntity into a MemberPhone.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員電話要素
/// </summary>
public sealed class MemberPhoneRequest
{
    public int Id { get; set; }

    [StringLength(20)]
    public string? Number { get; set; }

    public ContactType ContactType { get; set; }

    [StringLength(100)]
    public string? Title { get; set; }

    public int Priority { get; set; }

    /// <summary>
    /// Number is trimmed, and a null number becomes an empty string rather than null. The other
    /// fields are copied as given.
    /// </summary>
    public MemberPhone ToEntity() => new()
    {
        Id = Id,
        Number = Number?.Trim() ?? string.Empty,
        ContactType = ContactType,
        Title = Title,
        Priority = Priority,
    };
}
