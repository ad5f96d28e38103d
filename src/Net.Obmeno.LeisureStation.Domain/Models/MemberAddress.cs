/*
 * Holds one postal address of a member, split into zip code, prefecture, city and town, plus a
 * contact type, an optional title and a priority. Nothing here limits a member to a single address
 * row.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 会員住所
/// </summary>
public class MemberAddress : Auditable
{
    /// <summary>
    /// Identity key generated by the database on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// The non-nullable MemberId makes EF Core treat the member relationship as required.
    /// </summary>
    public int MemberId { get; set; }
    /// <summary>
    /// Names the foreign-key property by string. JsonIgnore keeps the member out of serialized
    /// addresses.
    /// </summary>
    [ForeignKey("MemberId")]
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// 郵便番号
    /// </summary>
    [StringLength(20)]
    public string? ZipCode { get; set; }

    /// <summary>
    /// 都道府県
    /// </summary>
    [StringLength(100)]
    public string? Prefecture { get; set; }

    /// <summary>
    /// 市区町村
    /// </summary>
    [StringLength(255)]
    public string? City { get; set; }

    /// <summary>
    /// 町名・番地以下
    /// </summary>
    [StringLength(255)]
    public string? Town { get; set; }

    /// <summary>
    /// 住所種別
    /// </summary>
    public ContactType ContactType { get; set; }

    /// <summary>
    /// Title is optional, and all address parts above may be null, so a row can hold a partial
    /// address.
    /// </summary>
    [StringLength(100)]
    public string? Title { get; set; }

    /// <summary>
    /// Plain int with no range or uniqueness enforced here, so two rows may share a priority.
    /// </summary>
    public int Priority { get; set; }
}
