/*
 * Links a member to a membership category for a target period, with a separate expiration date;
 * all three dates are stored as DateOnly.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員と会員区分の組み合わせと、対象期間等
/// </summary>
public class Membership : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required]
    public int MemberId { get; set; }
    /// <summary>
    /// The member is hidden from JSON, but MembershipCategory below is not, so a loaded category
    /// appears in serialized output.
    /// </summary>
    [ForeignKey(nameof(MemberId))]
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    [Required]
    public int MembershipCategoryId { get; set; }
    [ForeignKey(nameof(MembershipCategoryId))]
    public virtual MembershipCategory MembershipCategory { get; set; } = null!;

    /// <summary>
    /// The three dates are independent columns. Nothing in this class keeps the start before the
    /// end or relates expiration to the period.
    /// </summary>
    [Required]
    public DateOnly TargetPeriodStartDate { get; set; }

    [Required]
    public DateOnly TargetPeriodEndDate { get; set; }

    [Required]
    public DateOnly ExpirationDate { get; set; }
}
