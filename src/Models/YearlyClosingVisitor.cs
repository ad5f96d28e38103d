/*
 * Entity holding one visitor group's totals within a yearly closing: head count, deposit amount
 * and its tax, discount, and point total. Rows are told apart by visitor type and an optional
 * membership category. Each row holds a collection of monthly closing visitor rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class YearlyClosingVisitor : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int YearlyClosingId { get; set; }

    /// <summary>
    /// The parent closing is excluded from JSON serialization, and only its id is written.
    /// </summary>
    [ForeignKey("YearlyClosingId")]
    [JsonIgnore]
    public virtual YearlyClosing YearlyClosing { get; set; }

    public VisitorType Type { get; set; }

    /// <summary>
    /// MembershipCategoryId is nullable, so a row need not name a membership category.
    /// </summary>
    public int? MembershipCategoryId { get; set; }

    [ForeignKey("MembershipCategoryId")]
    public virtual MembershipCategory MembershipCategory { get; set; }

    public int PeopleCount { get; set; }

    /// <summary>
    /// The deposit, deposit tax and discount amounts are stored with precision 18 and scale 2.
    /// </summary>
    [Precision(18, 2)]
    public decimal DepositAmount { get; set; }

    [Precision(18, 2)]
    public decimal DepositTaxAmount { get; set; }

    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }

    public int PointTotal { get; set; }

    /// <summary>
    /// The collection starts as an empty list, so a new instance never holds null here.
    /// </summary>
    public virtual ICollection<MonthlyClosingVisitor> MonthlyClosingVisitors { get; set; } = new List<MonthlyClosingVisitor>();
}
