/*
 * Join entity pairing one deposit option with one membership category through two integer foreign
 * keys. Both navigations are left out of JSON output.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class DepositOptionMembershipCategory
{
    [ForeignKey("DepositOption")]
    public int DepositOptionId { get; set; }

    [JsonIgnore]
    public virtual DepositOption DepositOption { get; set; } = null!;

    [ForeignKey("MembershipCategory")]
    public int MembershipCategoryId { get; set; }

    /// <summary>
    /// null! only quiets nullable warnings; the reference stays null until loaded.
    /// </summary>
    [JsonIgnore]
    public virtual MembershipCategory MembershipCategory { get; set; } = null!;
}
