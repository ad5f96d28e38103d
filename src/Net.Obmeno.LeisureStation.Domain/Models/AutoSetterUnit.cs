using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席に設置されているボール供給機
/// </summary>
public class AutoSetterUnit : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    [StringLength(255)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// IPアドレス
    /// </summary>
    public string? IpAddress { get; set; }

    /// <summary>
    /// 待受ポート
    /// </summary>
    public string? ListenPort { get; set; }

    /// <summary>
    /// COMポート
    /// </summary>
    public string? ComPort { get; set; }

    /// <summary>
    /// ボーレート
    /// </summary>
    public string? BaudRate { get; set; }

    /// <summary>
    /// データビット
    /// </summary>
    public string? DataBits { get; set; }

    /// <summary>
    /// パリティ
    /// </summary>
    public string? Parity { get; set; }

    /// <summary>
    /// ストップビット
    /// </summary>
    public string? StopBits { get; set; }
}
