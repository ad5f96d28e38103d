/*
 * Persisted ball vendor record with a name of up to 255 characters and an optional address.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// ボール販売機
/// </summary>
public class BallVendor : Auditable
{
    /// <summary>
    /// The database generates this key on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    [StringLength(255)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// アドレス
    /// </summary>
    public string? Address { get; set; }
}
