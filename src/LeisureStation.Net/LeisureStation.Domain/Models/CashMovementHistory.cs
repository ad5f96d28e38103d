/*
 * Stores one cash movement at a cash terminal as an entity, with a direction, an execution time
 * and a count for each yen coin and bill. It can optionally be linked to a deposit. Entity
 * attributes map the key and foreign keys, and the navigation properties are left out of JSON
 * output.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class CashMovementHistory : Auditable
{
    /// <summary>
    /// The database assigns this value on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int CashTerminalId { get; set; }

    [ForeignKey("CashTerminalId")]
    [JsonIgnore]
    public virtual CashTerminal? CashTerminal { get; set; }

    /// <summary>
    /// Nullable, so a movement can exist without any deposit.
    /// </summary>
    public int? DepositId { get; set; }

    [ForeignKey("DepositId")]
    [JsonIgnore]
    public virtual Deposit? Deposit { get; set; }

    public DateTime ExecutedAt { get; set; }
    public bool IsInbound { get; set; }

    /// <summary>
    /// Each count holds a number of pieces, not an amount in yen.
    /// </summary>
    public int OneYenCoinCount { get; set; }
    public int FiveYenCoinCount { get; set; }
    public int TenYenCoinCount { get; set; }
    public int FiftyYenCoinCount { get; set; }
    public int HundredYenCoinCount { get; set; }
    public int FiveHundredYenCoinCount { get; set; }
    public int ThousandYenBillCount { get; set; }
    public int TwoThousandYenBillCount { get; set; }
    public int FiveThousandYenBillCount { get; set; }
    public int TenThousandYenBillCount { get; set; }
}
