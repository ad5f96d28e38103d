/*
 * One address entry in a member request. ToEntity copies it field by field into a MemberAddress
 * entity, with no trimming and no checks beyond the StringLength limits.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員アドレス要素
/// </summary>
public sealed class MemberAddressRequest
{
    /// <summary>既存行ID（更新時のみ）</summary>
    public int Id { get; set; }

    /// <summary>郵便番号</summary>
    [StringLength(20)]
    public string? ZipCode { get; set; }

    /// <summary>都道府県</summary>
    [StringLength(100)]
    public string? Prefecture { get; set; }

    /// <summary>市区町村</summary>
    [StringLength(255)]
    public string? City { get; set; }

    /// <summary>町域</summary>
    [StringLength(255)]
    public string? Town { get; set; }

    public ContactType ContactType { get; set; }

    [StringLength(100)]
    public string? Title { get; set; }

    /// <summary>
    /// Priority is passed through unchanged. MemberRequestBase takes the first list entry as its
    /// fallback address, not the entry with the lowest Priority.
    /// </summary>
    public int Priority { get; set; }

    public MemberAddress ToEntity() => new()
    {
        Id = Id,
        ZipCode = ZipCode,
        Prefecture = Prefecture,
        City = City,
        Town = Town,
        ContactType = ContactType,
        Title = Title,
        Priority = Priority,
    };
}
