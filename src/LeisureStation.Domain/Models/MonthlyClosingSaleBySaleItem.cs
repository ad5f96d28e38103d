/*
 * Holds one month's sales totals for a single sale item within a MonthlyClosing. MonthlyClosing
 * builds it by summing the daily rows that share a SaleItemId and keeps those rows in
 * ClosingSaleBySaleItems. The row is optionally tied to a yearly row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class MonthlyClosingSaleBySaleItem : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public int MonthlyClosingId { get; set; }
    [ForeignKey("MonthlyClosingId")]
    [JsonIgnore]
    public virtual MonthlyClosing MonthlyClosing { get; set; } = null!;
    public int? YearlyClosingSaleBySaleItemId { get; set; }
    [ForeignKey("YearlyClosingSaleBySaleItemId")]
    [JsonIgnore]
    public virtual YearlyClosingSaleBySaleItem? YearlyClosingSaleBySaleItem { get; set; }
    public int? SaleItemId { get; set; }
    [ForeignKey("SaleItemId")]
    public virtual SaleItem? SaleItem { get; set; }

    public int Quantity { get; set; }
    [Precision(18, 2)]
    public decimal Amount { get; set; }
    [Precision(18, 2)]
    public decimal TaxAmount { get; set; }
    /// <summary>
    /// Computed on read and never stored. Amount is rounded to one decimal, with halves going away
    /// from zero, and the stored TaxAmount is then subtracted. Example: Amount 1100.25 becomes
    /// 1100.3, and 1100.3 minus 100.00 gives 1000.30. Likewise -10.05 rounds to -10.1.
    /// </summary>
    [NotMapped]
    public decimal AmountExcludingTax => Math.Round(Amount, 1, MidpointRounding.AwayFromZero) - TaxAmount;
    /// <summary>
    /// These three totals are summed but play no part in whether MonthlyClosing keeps the row.
    /// </summary>
    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }
    [Precision(18, 2)]
    public decimal CreditCardAmount { get; set; }
    [Precision(18, 2)]
    public decimal OnAccountAmount { get; set; }

    /// <summary>
    /// Holds the daily rows whose values were summed into this row.
    /// </summary>
    public virtual ICollection<ClosingSaleBySaleItem> ClosingSaleBySaleItems { get; set; } = new List<ClosingSaleBySaleItem>();
}
