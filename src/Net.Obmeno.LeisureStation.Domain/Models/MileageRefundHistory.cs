/*
 * Records one mileage refund to a member at a given time as an int amount, optionally tied to an
 * order and a cash terminal.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// マイレージ返還履歴テーブルのDBモデル
/// </summary>
public class MileageRefundHistory : Auditable
{
    /// <summary>
    /// マイレージ返還履歴ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 実行日時
    /// </summary>
    public DateTime ExecutedAt { get; set; }
    
    /// <summary>
    /// 返還したマイレージ
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    [ForeignKey("MemberId")]
    public int MemberId { get; set; }
    /// <summary>
    /// This navigation has no JsonIgnore, so a loaded member is written when this row is
    /// serialized. Order below is hidden, and CashTerminal is not.
    /// </summary>
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// 注文ID
    /// </summary>
    public int? OrderId { get; set; }
    /// <summary>
    /// OrderId is nullable, so a refund may exist without an order.
    /// </summary>
    [ForeignKey("OrderId")]
    [JsonIgnore]
    public virtual Order? Order { get; set; }

    /// <summary>
    /// レジID
    /// </summary>
    public int? CashTerminalId { get; set; }
    /// <summary>
    /// CashTerminalId is nullable, so a refund may also lack a terminal.
    /// </summary>
    [ForeignKey("CashTerminalId")]
    public virtual CashTerminal? CashTerminal { get; set; }
}
