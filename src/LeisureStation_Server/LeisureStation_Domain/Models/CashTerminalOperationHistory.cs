/*
 * Entity that records one cash terminal stock operation: when it ran, which terminal, the
 * operation type, optional links to a staff member, deposit and order, per-denomination counts of
 * yen coins and bills, and free-text content. Before saving, callers can use the static
 * TryValidateForCreate, which rejects a null history and otherwise hands off to the instance
 * overload, which checks only that OperationType is a defined enum member. The Deposit and Order
 * navigations are left out of JSON output.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>釣銭機在庫操作の履歴（Order / Deposit に FK を持つ）。</summary>
    public class CashTerminalOperationHistory : Auditable
    {
        /// <summary>新規作成前の一時値 0。永続化後に DB の ID に置き換わる。</summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>実行日時</summary>
        public DateTime ExecutedAt { get; set; }

        /// <summary>釣銭機ID</summary>
        public int CashTerminalId { get; set; }

        /// <summary>釣銭機</summary>
        [ForeignKey(nameof(CashTerminalId))]
        public virtual CashTerminal CashTerminal { get; set; }

        /// <summary>操作種別</summary>
        public CashTerminalOperationType OperationType { get; set; }

        /// <summary>スタッフID</summary>
        public int? StaffId { get; set; }

        /// <summary>スタッフ</summary>
        [ForeignKey(nameof(StaffId))]
        public virtual Staff Staff { get; set; }

        /// <summary>預け入れID</summary>
        public int? DepositId { get; set; }

        /// <summary>預り明細（循環参照防止のため JSON から除外）</summary>
        [ForeignKey(nameof(DepositId))]
        [JsonIgnore]
        public virtual Deposit Deposit { get; set; }

        /// <summary>注文ID</summary>
        public int? OrderId { get; set; }

        /// <summary>注文（循環参照防止のため JSON から除外）</summary>
        [ForeignKey(nameof(OrderId))]
        [JsonIgnore]
        public virtual Order Order { get; set; }

        /// <summary>一円玉</summary>
        public int OneYenCoinCount { get; set; }

        /// <summary>五円玉</summary>
        public int FiveYenCoinCount { get; set; }

        /// <summary>十円玉</summary>
        public int TenYenCoinCount { get; set; }

        /// <summary>五十円玉</summary>
        public int FiftyYenCoinCount { get; set; }

        /// <summary>百円玉</summary>
        public int HundredYenCoinCount { get; set; }

        /// <summary>五百円玉</summary>
        public int FiveHundredYenCoinCount { get; set; }

        /// <summary>千円札</summary>
        public int ThousandYenBillCount { get; set; }

        /// <summary>二千円札</summary>
        public int TwoThousandYenBillCount { get; set; }

        /// <summary>五千円札</summary>
        public int FiveThousandYenBillCount { get; set; }

        /// <summary>一万円札</summary>
        public int TenThousandYenBillCount { get; set; }

        /// <summary>内容</summary>
        public string Content { get; set; }

        /// <summary>
        /// 保存前に必須（主に操作種別）を検証する。
        /// </summary>
        /// <param name="errorMessage">不正時の説明。</param>
        /// <returns><c>true</c> なら <paramref name="errorMessage"/> は null。</returns>
        public bool TryValidateForCreate(out string? errorMessage)
        {
            // Cleared first so the out parameter is assigned on every path, and the success path
            // returns with it still null.
            errorMessage = null;
            // The property accepts any integer cast into the enum, so a value with no named
            // member, such as (CashTerminalOperationType)999, passes the setter but is caught
            // here.
            if (!Enum.IsDefined(typeof(CashTerminalOperationType), OperationType))
            {
                errorMessage = "操作種別が無効です。";
                return false;
            }

            // No other field is checked, so negative counts, zero ids or empty content still pass.
            return true;
        }

        /// <summary>
        /// <see cref="TryValidateForCreate(out string?)"/> の静的エントリ。
        /// null の場合は "操作履歴が指定されていません。"。
        /// </summary>
        public static bool TryValidateForCreate(CashTerminalOperationHistory? history, out string? errorMessage)
        {
            // Needed so errorMessage is assigned before the null branch returns.
            errorMessage = null;
            if (history == null)
            {
                errorMessage = "操作履歴が指定されていません。";
                return false;
            }

            // The instance overload reassigns errorMessage, so its result replaces the null set
            // above.
            return history.TryValidateForCreate(out errorMessage);
        }
    }
}
