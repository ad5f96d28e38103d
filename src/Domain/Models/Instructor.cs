/*
 * Entity for an instructor, with a name of at most 100 characters, an hourly rate stored with two
 * decimal places and optional expertise text of up to 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>講師</summary>
public class Instructor : Auditable
{
    /// <summary>
    /// The database assigns this key on insert, so a new, unsaved instance still holds 0.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>氏名</summary>
    [StringLength(100)]
    public required string Name { get; set; }

    /// <summary>時給</summary>
    [Precision(18, 2)]
    public decimal HourlyRate { get; set; }

    /// <summary>専門分野</summary>
    [StringLength(255)]
    public string? Expertise { get; set; }
}
