/*
 * An instructor with a name, a decimal hourly rate and optional free-text expertise.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 指導者
/// </summary>
public class InstructorView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public decimal HourlyRate { get; set; }
    public string? Expertise { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
