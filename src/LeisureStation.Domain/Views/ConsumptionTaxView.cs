/*
 * A named consumption tax rate in force from EffectiveOn, with an optional EndOn. Rate is a
 * decimal, and whether 10% is stored as 10 or 0.10 is set by whoever writes it.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 消費税
/// </summary>
public class ConsumptionTaxView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public DateTime EffectiveOn { get; set; }
    public DateTime? EndOn { get; set; }
    public decimal Rate { get; set; }
    public string? Description { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
