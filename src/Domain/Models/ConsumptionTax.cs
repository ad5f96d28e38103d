/*
 * Entity for a named consumption tax rate that applies from EffectiveOn, with an optional EndOn
 * and description and a database-generated integer key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class ConsumptionTax : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public required string Name { get; set; }

    public required DateTime EffectiveOn { get; set; }
    public DateTime? EndOn { get; set; }

    /// <summary>
    /// Column is decimal(18,2), so only two fractional digits are kept.
    /// </summary>
    [Precision(18, 2)]
    public required decimal Rate { get; set; }
    public string? Description { get; set; }
}
