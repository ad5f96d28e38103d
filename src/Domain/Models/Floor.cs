/*
 * Entity for a named floor with a display order, owning a collection of bays and optionally
 * belonging to a facility.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class Floor : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    
    /// <summary>
    /// フロア名称
    /// </summary>
    public required string Name { get; set; } = string.Empty;
    
    /// <summary>
    /// 表示順
    /// </summary>
    public required int DisplayOrder { get; set; }

    /// <summary>
    /// Bays starts as an empty list and is skipped by JSON serialization.
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<Bay> Bays { get; set; } = new List<Bay>();
    
    /// <summary>
    /// Nullable key, so a floor can be saved without a facility.
    /// </summary>
    public int? FacilityId { get; set; }

    /// <summary>
    /// Ties the Facility navigation to the FacilityId column above.
    /// </summary>
    [ForeignKey("FacilityId")]
    public virtual Facility? Facility { get; set; }
}
