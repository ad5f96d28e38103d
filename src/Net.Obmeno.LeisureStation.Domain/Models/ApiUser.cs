using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// API ユーザー
/// </summary>
public class ApiUser : Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// ユーザー名
    /// </summary>
    [StringLength(100)]
    public required string Name { get; set; }

    /// <summary>
    /// APIキー
    /// </summary>
    [StringLength(255)]
    public required string ApiKey { get; set; }

    /// <summary>
    /// トークン
    /// </summary>
    [StringLength(255)]
    [JsonIgnore]
    public required string Token { get; set; }

    /// <summary>
    /// トークン有効期限
    /// </summary>
    public required DateTime TokenExpiresAt { get; set; }

    /// <summary>
    /// トークン更新日時
    /// </summary>
    public required DateTime TokenUpdatedAt { get; set; }
}
