/*
 * Entity storing one sale item's totals within a yearly closing: quantity, amount, tax, discount,
 * credit card and on-account amounts, each stored as a decimal with precision 18 and scale 2. Each
 * row belongs to a yearly closing, may reference a sale item, and holds a collection of monthly
 * closing rows for the same sale item.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class YearlyClosingSaleBySaleItem : Auditable
{
    /// <summary>
    /// The database generates the identity key when the row is inserted.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    // Foreign key
    public int YearlyClosingId { get; set; }

    // Navigation properties
    [ForeignKey("YearlyClosingId")]
    [JsonIgnore]
    public virtual YearlyClosing YearlyClosing { get; set; }

    // Related to SaleItem
    public int? SaleItemId { get; set; }
    
    /// <summary>
    /// SaleItemId is nullable, so a row may carry totals with no sale item attached.
    /// </summary>
    [ForeignKey("SaleItemId")]
    public virtual SaleItem SaleItem { get; set; }

    public int Quantity { get; set; }

    [Precision(18, 2)]
    public decimal Amount { get; set; }
    
    /// <summary>
    /// AmountExcludingTax is not stored. It rounds Amount to one decimal, with halves away from
    /// zero, then subtracts TaxAmount. For example, Amount 1100.25 and TaxAmount 100.00 give 1100.3
    /// - 100.00 = 1000.30.
    /// </summary>
    [Precision(18, 2)]
    public decimal TaxAmount { get; set; }
    
    /// <summary>
    /// 税抜金額
    /// </summary>
    [NotMapped]
    public decimal AmountExcludingTax => decimal.Round(Amount, 1, MidpointRounding.AwayFromZero) - TaxAmount;

    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }
    
    [Precision(18, 2)]
    public decimal CreditCardAmount { get; set; }
    
    [Precision(18, 2)]
    public decimal OnAccountAmount { get; set; }
    
    /// <summary>
    /// The collection starts as an empty list, so a new instance never holds null here.
    /// </summary>
    public virtual ICollection<MonthlyClosingSaleBySaleItem> MonthlyClosingsSaleBySaleItem { get; set; } = new List<MonthlyClosingSaleBySaleItem>();
}
