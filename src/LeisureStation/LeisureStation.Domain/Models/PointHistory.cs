/*
 * A record of one point change for a member, with its point type and execution time, optionally
 * linked to the cash terminal, deposit and order involved. MemberId is required; the terminal,
 * deposit and order ids may be null.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// ポイント履歴テーブル
    /// </summary>
    public class PointHistory : Auditable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// 実施日
        /// </summary>
        public DateTime ExecutedAt { get; set; }
        /// <summary>
        /// 変動ポイント
        /// </summary>
        public int Point { get; set; }
        /// <summary>
        /// ポイント区分
        /// </summary>
        public PointType PointType { get; set; }
        /// <summary>
        /// キャッシュ端末ID
        /// </summary>
        public int? CashTerminalId { get; set; }

        [ForeignKey("CashTerminalId")]
        public virtual CashTerminal CashTerminal { get; set; }
  
        [ForeignKey("MemberId")]
        public int MemberId { get; set; }
        /// <summary>
        /// Member, Deposit and Order are hidden from JSON, so serialized history carries only their
        /// ids. CashTerminal has no such attribute and is serialized when it is loaded.
        /// </summary>
        [JsonIgnore]
        public virtual Member Member   { get; set; }
        [ForeignKey("DepositId")]
        public int? DepositId { get; set; }
        [JsonIgnore]
        public virtual Deposit Deposit { get; set; }
        /// <summary>
        /// 注文ID
        /// </summary>
        public int? OrderId { get; set; }
        [ForeignKey("OrderId")]
        [JsonIgnore]
        public virtual Order Order { get; set; }
    }
}
