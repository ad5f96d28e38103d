/*
 * Holds one phone number of a member with a contact type, an optional title and a priority,
 * mirroring the email and address rows.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員電話番号
/// </summary>
public class MemberPhone : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int MemberId { get; set; }
    /// <summary>
    /// JsonIgnore drops the member from serialized phones. The non-nullable MemberId makes the link
    /// required.
    /// </summary>
    [ForeignKey("MemberId")]
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// 電話番号
    /// </summary>
    [Required]
    [StringLength(20)]
    public required string Number { get; set; }

    /// <summary>
    /// ContactType classifies the number. Title and Priority below are free values with no rule
    /// enforced here.
    /// </summary>
    public ContactType ContactType { get; set; }

    [StringLength(100)]
    public string? Title { get; set; }

    public int Priority { get; set; }
}
