/*
 * Persisted bay rank record holding only a key and a name of up to 255 characters.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席ランク
/// </summary>
public class BayRank : Auditable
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
}
