/*
 * Defines a named membership category with an optional abbreviation and description, and exposes
 * the memberships and deposit-option links that reference it.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員区分
/// </summary>
public class MembershipCategory : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// Name must be set at construction and is limited to 255 characters.
    /// </summary>
    [Required]
    [StringLength(255)]
    public required string Name { get; set; }

    [StringLength(255)]
    public string? Abbreviation { get; set; }

    [StringLength(1024)]
    public string? Description { get; set; }

    /// <summary>
    /// Both collections start empty via [] and are hidden from JSON, so serializing a category does
    /// not walk into its memberships or links.
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<Membership> Memberships { get; set; } = [];

    [JsonIgnore]
    public virtual ICollection<DepositOptionMembershipCategory> DepositOptionLinks { get; set; } = [];
}
