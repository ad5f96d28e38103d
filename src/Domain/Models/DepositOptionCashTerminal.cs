/*
 * Join entity pairing one deposit option with one cash terminal through two integer foreign keys.
 * Its navigations are left out of JSON.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class DepositOptionCashTerminal
{
    [ForeignKey("DepositOption")]
    public int DepositOptionId { get; set; }

    /// <summary>
    /// null! only quiets nullable warnings; the reference stays null until it is loaded.
    /// </summary>
    [JsonIgnore]
    public virtual DepositOption DepositOption { get; set; } = null!;

    [ForeignKey("CashTerminal")]
    public int CashTerminalId { get; set; }

    [JsonIgnore]
    public virtual CashTerminal CashTerminal { get; set; } = null!;
}
