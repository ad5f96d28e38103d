using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// スタッフ情報
/// </summary>
public class Staff : Auditable {
    /// <summary>
    /// スタッフID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// ICカードシリアル番号
    /// </summary>
    [StringLength(50)]
    public string IcCardNumber { get; set; } = string.Empty;

    /// <summary>
    /// パスワード（ハッシュ値）
    /// </summary>
    [StringLength(50)]
    public string Password { get; set; } = string.Empty;

    /// <summary>
    /// スタッフ名
    /// </summary>
    [StringLength(100)]
    public required string Name { get; set; }

    /// <summary>
    /// メールアドレス
    /// </summary>
    [StringLength(50)]
    public string? Email { get; set; }

    /// <summary>
    /// スタッフ名（読み方）
    /// </summary>
    [StringLength(100)]
    public string? NameSpelling { get; set; }

    /// <summary>
    /// 生年月日
    /// </summary>
    public DateTime? Birthdate { get; set; }

    /// <summary>
    /// 性別
    /// </summary>
    public Gender? Gender { get; set; }

    /// <summary>
    /// 電話番号(携帯電話)
    /// </summary>
    [StringLength(20)]
    public string? PhoneNumber { get; set; }

    /// <summary>
    /// スタッフ権限ID
    /// </summary>
    public int? StaffRoleId { get; set; }

    /// <summary>
    /// スタッフ権限
    /// </summary>
    public virtual StaffRole? StaffRole { get; set; }

    /// <summary>
    /// 入社日
    /// </summary>
    public DateTime? RegisterDate { get; set; }

    /// <summary>
    /// 削除フラグ
    /// </summary>
    public bool? IsDeleted { get; set; } = false;
}
