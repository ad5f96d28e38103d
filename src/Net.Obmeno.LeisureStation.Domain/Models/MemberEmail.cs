/*
 * Holds one email address of a member with a contact type, an optional title and a priority, in
 * the same shape as the phone and address rows.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員Eメール
/// </summary>
public class MemberEmail : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int MemberId { get; set; }
    /// <summary>
    /// JsonIgnore drops the member from serialized emails. The non-nullable MemberId makes the link
    /// required.
    /// </summary>
    [ForeignKey("MemberId")]
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// Address is both [Required] and a C# required member, so initializers must set it and
    /// validation rejects null. Its length is capped at 255.
    /// </summary>
    [Required]
    [StringLength(255)]
    public required string Address { get; set; }

    public ContactType ContactType { get; set; }

    [StringLength(100)]
    public string? Title { get; set; }

    /// <summary>
    /// No rule on Priority is enforced in this class.
    /// </summary>
    public int Priority { get; set; }
}
