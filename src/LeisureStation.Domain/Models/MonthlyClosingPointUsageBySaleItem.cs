/*
 * Holds one month's point usage for a single sale item. It belongs to a MonthlyClosing and may
 * later be attached to a yearly row. MonthlyClosing creates these rows by summing the daily rows
 * that share a SaleItemId, and it lists those daily rows in ClosingPointUsageBySaleItems.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class MonthlyClosingPointUsageBySaleItem : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public int MonthlyClosingId { get; set; }
    [ForeignKey("MonthlyClosingId")]
    [JsonIgnore]
    public virtual MonthlyClosing MonthlyClosing { get; set; } = null!;
    public int? YearlyClosingPointUsageBySaleItemId { get; set; }
    [ForeignKey("YearlyClosingPointUsageBySaleItemId")]
    [JsonIgnore]
    public virtual YearlyClosingPointUsageBySaleItem? YearlyClosingPointUsageBySaleItem { get; set; }
    /// <summary>
    /// A null SaleItemId is a group of its own, so at most one monthly row per closing has no sale
    /// item.
    /// </summary>
    public int? SaleItemId { get; set; }
    [ForeignKey("SaleItemId")]
    public virtual SaleItem? SaleItem { get; set; }

    public int Quantity { get; set; }
    [Precision(18, 2)]
    public decimal Point { get; set; }
    [Precision(18, 2)]
    public decimal PremiumPoint { get; set; }
    /// <summary>
    /// Mileage is an integer while Point and PremiumPoint are decimals, so monthly mileage totals
    /// are whole numbers.
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// Holds the daily rows whose values were summed into this row.
    /// </summary>
    public virtual ICollection<ClosingPointUsageBySaleItem> ClosingPointUsageBySaleItems { get; set; } = new List<ClosingPointUsageBySaleItem>();
}
