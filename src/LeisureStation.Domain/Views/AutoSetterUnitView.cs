/*
 * Data holder for a ball-supply unit. It carries both network settings (address and listen port)
 * and serial settings, and every setting is a nullable string, so nothing here parses or checks
 * them.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 打席に設置されているボール供給機
/// </summary>
public class AutoSetterUnitView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? IpAddress { get; set; }
    public string? ListenPort { get; set; }
    /// <summary>
    /// ComPort through StopBits are raw strings, so any conversion to numeric or enum serial
    /// settings has to happen where they are used.
    /// </summary>
    public string? ComPort { get; set; }
    public string? BaudRate { get; set; }
    public string? DataBits { get; set; }
    public string? Parity { get; set; }
    public string? StopBits { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
