/*
 * Records one cash terminal's settlement figures under one closing: denomination counts, the
 * balance derived from them, and the loan, deposit, charge and discrepancy amounts. Balance does
 * not follow the counts on its own, and SetBalanceFromStorageDenominationCounts copies the
 * computed sum into it. DepositAmount can be built with the static ComputeDepositAmount.
 * SetDiscrepancyAmount reads Balance, LoanAmount, ChargeAmount and DepositAmount as they stand, so
 * it must run after those are set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>売上帳票（Closing）単位の CashTerminal 精算スナップショット（<see cref="Closing"/> 配下）。</summary>
    public class CashTerminalClosing : Auditable
    {
        /// <summary>新規作成前の一時値 0。永続化後に DB の ID に置き換わる。</summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>親 ID</summary>
        public int ClosingId { get; set; }

        /// <summary>親の帳票</summary>
        [ForeignKey(nameof(ClosingId))]
        [JsonIgnore]
        public virtual Closing Closing { get; set; }

        /// <summary>釣銭機 ID</summary>
        public int CashTerminalId { get; set; }

        /// <summary>釣銭機</summary>
        [ForeignKey(nameof(CashTerminalId))]
        public virtual CashTerminal CashTerminal { get; set; }

        /// <summary>
        /// 精算基準額（円）。金種別枚数から <see cref="ComputeBalanceFromStorageDenominationCounts"/> により算出した値を保持する。
        /// </summary>
        [Precision(18, 2)]
        public decimal Balance { get; set; }

        /// <summary>釣銭貸し（円）</summary>
        [Precision(18, 2)]
        public decimal LoanAmount { get; set; }

        /// <summary>預け入れ（円）</summary>
        [Precision(18, 2)]
        public decimal? DepositAmount { get; set; }

        /// <summary>支払い（円）</summary>
        [Precision(18, 2)]
        public decimal? ChargeAmount { get; set; }

        /// <summary>過不足額（円）</summary>
        [Precision(18, 2)]
        public decimal? DiscrepancyAmount { get; set; }

        // 金種別枚数（枚）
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

        /// <summary>
        /// 本帳票に保持している全金種枚数から算出した合計額（円）。
        /// </summary>
        public decimal ComputeBalanceFromStorageDenominationCounts()
        {
            // Each int count times a decimal literal yields a decimal, so the sum is exact. For
            // example, 2 five-thousand-yen bills and 3 hundred-yen coins give 10000 + 300 = 10300.
            return
                OneYenCoinCount * 1m
                + FiveYenCoinCount * 5m
                + TenYenCoinCount * 10m
                + FiftyYenCoinCount * 50m
                + HundredYenCoinCount * 100m
                + FiveHundredYenCoinCount * 500m
                + ThousandYenBillCount * 1000m
                + TwoThousandYenBillCount * 2000m
                + FiveThousandYenBillCount * 5000m
                + TenThousandYenBillCount * 10000m;
        }

        /// <summary>
        /// <see cref="Balance"/> へ <see cref="ComputeBalanceFromStorageDenominationCounts"/> の結果のみ代入する。
        /// <see cref="DiscrepancyAmount"/> は更新しない。
        /// </summary>
        public void SetBalanceFromStorageDenominationCounts()
        {
            // Overwrites any Balance set earlier. Call it again after changing counts, and before
            // SetDiscrepancyAmount, or the discrepancy is computed from a stale balance.
            Balance = ComputeBalanceFromStorageDenominationCounts();
        }

        /// <summary>
        /// 帳票登録向けの預け入れ額（円）。符号付きの預り現金合計と、支払済み注文の現金合計を合算する。
        /// <paramref name="signedDepositCashTotal"/> は 負の出金も含むため常にプラスに丸めない。
        /// </summary>
        public static decimal ComputeDepositAmount(decimal signedDepositCashTotal, decimal paidOrderCashAmountTotal)
        {
            // The signed total can be negative and passes through unchanged, so a withdrawal of
            // -500 plus 2000 of paid order cash gives 1500.
            return signedDepositCashTotal + paidOrderCashAmountTotal;
        }

        /// <summary>
        /// <see cref="DiscrepancyAmount"/> を確定する。
        /// （過不足額 = <see cref="Balance"/> - (<see cref="LoanAmount"/> + 支払い) - 預け入れ。未設定の支払い・預け入れは 0 とみなす）
        /// </summary>
        public void SetDiscrepancyAmount()
        {
            // A null charge or deposit counts as 0. For example, Balance 30000, LoanAmount 20000,
            // no charge and a deposit of 9500 give 30000 - 20000 - 0 - 9500 = 500. A positive
            // result means Balance exceeds the loan, charge and deposit together.
            var charge = ChargeAmount ?? 0m;
            var deposit = DepositAmount ?? 0m;
            DiscrepancyAmount = Balance - (LoanAmount + charge) - deposit;
        }
    }
}
