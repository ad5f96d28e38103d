/*
 * Holds per-denomination cash counts for one cash terminal in two sets of ten, the total counts
 * and the counts in the cash box, and supplies the arithmetic over them. SumHeldCashYen and
 * BuildDeltaContent read only the total counts, while AreAllCountsNonNegative and CopyFrom cover
 * all twenty. For a history entry, the caller takes SnapshotCounts before changing any counts.
 * After the change, it calls BuildDeltaContent on the updated balance and passes the snapshot as
 * the before value. The snapshot leaves the cash box counts and the terminal reference unset, so
 * it fits that diff but does not reproduce the whole row.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// 釣銭機が所蔵する残高内訳（CashTerminal 子テーブル・1:1）を表す。
    /// 本クラスの <see cref="AreAllCountsNonNegative"/> 等は型単位の補助のみ。
    /// </summary>
    public class CashTerminalBalance : Auditable
    {
        /// <summary>釣銭機 ID</summary>
        public int CashTerminalId { get; set; }

        /// <summary>親の釣銭機（JSON からは除外）</summary>
        [ForeignKey(nameof(CashTerminalId))]
        [JsonIgnore]
        public virtual CashTerminal CashTerminal { get; set; }

        /// <summary>一円玉の総枚数</summary>
        public int OneYenCoinCount { get; set; }

        /// <summary>五円玉の総枚数</summary>
        public int FiveYenCoinCount { get; set; }

        /// <summary>十円玉の総枚数</summary>
        public int TenYenCoinCount { get; set; }

        /// <summary>五十円玉の総枚数</summary>
        public int FiftyYenCoinCount { get; set; }

        /// <summary>百円玉の総枚数</summary>
        public int HundredYenCoinCount { get; set; }

        /// <summary>五百円玉の総枚数</summary>
        public int FiveHundredYenCoinCount { get; set; }

        /// <summary>千円札の総枚数</summary>
        public int ThousandYenBillCount { get; set; }

        /// <summary>二千円札の総枚数</summary>
        public int TwoThousandYenBillCount { get; set; }

        /// <summary>五千円札の総枚数</summary>
        public int FiveThousandYenBillCount { get; set; }

        /// <summary>一万円札の総枚数</summary>
        public int TenThousandYenBillCount { get; set; }

        /// <summary>一円玉のキャッシュボックス内枚数</summary>
        public int OneYenCoinCountInCashBox { get; set; }

        /// <summary>五円玉のキャッシュボックス内枚数</summary>
        public int FiveYenCoinCountInCashBox { get; set; }

        /// <summary>十円玉のキャッシュボックス内枚数</summary>
        public int TenYenCoinCountInCashBox { get; set; }

        /// <summary>五十円玉のキャッシュボックス内枚数</summary>
        public int FiftyYenCoinCountInCashBox { get; set; }

        /// <summary>百円玉のキャッシュボックス内枚数</summary>
        public int HundredYenCoinCountInCashBox { get; set; }

        /// <summary>五百円玉のキャッシュボックス内枚数</summary>
        public int FiveHundredYenCoinCountInCashBox { get; set; }

        /// <summary>千円札のキャッシュボックス内枚数</summary>
        public int ThousandYenBillCountInCashBox { get; set; }

        /// <summary>二千円札のキャッシュボックス内枚数</summary>
        public int TwoThousandYenBillCountInCashBox { get; set; }

        /// <summary>五千円札のキャッシュボックス内枚数</summary>
        public int FiveThousandYenBillCountInCashBox { get; set; }

        /// <summary>一万円札のキャッシュボックス内枚数</summary>
        public int TenThousandYenBillCountInCashBox { get; set; }

        /// <summary>総枚数から算出した保有現金の合計額（円）。</summary>
        public long SumHeldCashYen()
        {
            // Only the total counts enter the sum, and the cash box counts are ignored. The long
            // literals widen each product to long before adding, so large counts do not wrap as
            // int arithmetic would. For example, 3 one-yen coins, 2 hundred-yen coins and 1
            // thousand-yen bill give 3 + 200 + 1000 = 1203.
            return OneYenCoinCount
                + FiveYenCoinCount * 5L
                + TenYenCoinCount * 10L
                + FiftyYenCoinCount * 50L
                + HundredYenCoinCount * 100L
                + FiveHundredYenCoinCount * 500L
                + ThousandYenBillCount * 1000L
                + TwoThousandYenBillCount * 2000L
                + FiveThousandYenBillCount * 5000L
                + TenThousandYenBillCount * 10000L;
        }

        /// <summary>
        /// すべての枚数列が 0 以上であるか。
        /// </summary>
        public bool AreAllCountsNonNegative()
        {
            // Checks all ten total counts and all ten cash box counts, and the && chain stops at
            // the first negative value and returns false.
            return OneYenCoinCount >= 0
                && FiveYenCoinCount >= 0
                && TenYenCoinCount >= 0
                && FiftyYenCoinCount >= 0
                && HundredYenCoinCount >= 0
                && FiveHundredYenCoinCount >= 0
                && ThousandYenBillCount >= 0
                && TwoThousandYenBillCount >= 0
                && FiveThousandYenBillCount >= 0
                && TenThousandYenBillCount >= 0
                && OneYenCoinCountInCashBox >= 0
                && FiveYenCoinCountInCashBox >= 0
                && TenYenCoinCountInCashBox >= 0
                && FiftyYenCoinCountInCashBox >= 0
                && HundredYenCoinCountInCashBox >= 0
                && FiveHundredYenCoinCountInCashBox >= 0
                && ThousandYenBillCountInCashBox >= 0
                && TwoThousandYenBillCountInCashBox >= 0
                && FiveThousandYenBillCountInCashBox >= 0
                && TenThousandYenBillCountInCashBox >= 0;
        }

        /// <summary>
        /// 金種枚数をコピーする。
        /// 監査列（ProcessId / IsDeleted 等）はコピー対象外。
        /// </summary>
        public void CopyFrom(CashTerminalBalance src)
        {
            // A null source throws before any property is written, so the target is not left
            // partly overwritten in that case.
            ArgumentNullException.ThrowIfNull(src);
            // All twenty counts are copied, both totals and cash box counts, while CashTerminalId
            // and the CashTerminal navigation keep the target's own values.
            OneYenCoinCount = src.OneYenCoinCount;
            FiveYenCoinCount = src.FiveYenCoinCount;
            TenYenCoinCount = src.TenYenCoinCount;
            FiftyYenCoinCount = src.FiftyYenCoinCount;
            HundredYenCoinCount = src.HundredYenCoinCount;
            FiveHundredYenCoinCount = src.FiveHundredYenCoinCount;
            ThousandYenBillCount = src.ThousandYenBillCount;
            TwoThousandYenBillCount = src.TwoThousandYenBillCount;
            FiveThousandYenBillCount = src.FiveThousandYenBillCount;
            TenThousandYenBillCount = src.TenThousandYenBillCount;
            OneYenCoinCountInCashBox = src.OneYenCoinCountInCashBox;
            FiveYenCoinCountInCashBox = src.FiveYenCoinCountInCashBox;
            TenYenCoinCountInCashBox = src.TenYenCoinCountInCashBox;
            FiftyYenCoinCountInCashBox = src.FiftyYenCoinCountInCashBox;
            HundredYenCoinCountInCashBox = src.HundredYenCoinCountInCashBox;
            FiveHundredYenCoinCountInCashBox = src.FiveHundredYenCoinCountInCashBox;
            ThousandYenBillCountInCashBox = src.ThousandYenBillCountInCashBox;
            TwoThousandYenBillCountInCashBox = src.TwoThousandYenBillCountInCashBox;
            FiveThousandYenBillCountInCashBox = src.FiveThousandYenBillCountInCashBox;
            TenThousandYenBillCountInCashBox = src.TenThousandYenBillCountInCashBox;
        }

        /// <summary>変更前の在庫枚数を保持し、操作履歴用の差分文言を作る準備に使う。</summary>
        public CashTerminalBalance SnapshotCounts()
        {
            // Only the ten total counts are copied, because BuildDeltaContent reads nothing else.
            // Cash box counts and CashTerminalId stay at their default of 0, so the result is a
            // value holder for comparison and not a full copy of this row.
            return new CashTerminalBalance
            {
                OneYenCoinCount = OneYenCoinCount,
                FiveYenCoinCount = FiveYenCoinCount,
                TenYenCoinCount = TenYenCoinCount,
                FiftyYenCoinCount = FiftyYenCoinCount,
                HundredYenCoinCount = HundredYenCoinCount,
                FiveHundredYenCoinCount = FiveHundredYenCoinCount,
                ThousandYenBillCount = ThousandYenBillCount,
                TwoThousandYenBillCount = TwoThousandYenBillCount,
                FiveThousandYenBillCount = FiveThousandYenBillCount,
                TenThousandYenBillCount = TenThousandYenBillCount
            };
        }

        /// <summary>
        /// 変更前との金種差分から 1 行文言（例: 計5円（5円x1枚））を生成し、履歴登録用の文字列を返す。
        /// 差分が 0 の金種は内訳から除外する。計には 円 x 差分枚数の積をすべて合算した値を出す。
        /// 全金種差分が 0 のときは「計0円」のみ。
        /// </summary>
        public string BuildDeltaContent(CashTerminalBalance before)
        {
            ArgumentNullException.ThrowIfNull(before);

            // Each delta is the current count minus the before count, listed from the
            // ten-thousand-yen bill down to the one-yen coin. This order fixes the order of the
            // breakdown text, and a negative delta means fewer pieces than before.
            var items = new (int Denomination, int Delta)[]
            {
                (10000, TenThousandYenBillCount - before.TenThousandYenBillCount),
                (5000, FiveThousandYenBillCount - before.FiveThousandYenBillCount),
                (2000, TwoThousandYenBillCount - before.TwoThousandYenBillCount),
                (1000, ThousandYenBillCount - before.ThousandYenBillCount),
                (500, FiveHundredYenCoinCount - before.FiveHundredYenCoinCount),
                (100, HundredYenCoinCount - before.HundredYenCoinCount),
                (50, FiftyYenCoinCount - before.FiftyYenCoinCount),
                (10, TenYenCoinCount - before.TenYenCoinCount),
                (5, FiveYenCoinCount - before.FiveYenCoinCount),
                (1, OneYenCoinCount - before.OneYenCoinCount)
            };

            // The total sums denomination times delta over every entry, zero deltas included, and
            // casts to long before multiplying. Opposite changes can cancel: one more ten-yen coin
            // and two fewer five-yen coins give 10 - 10 = 0.
            long totalDeltaYen = 0;
            foreach (var (denomination, delta) in items)
                totalDeltaYen += (long)denomination * delta;

            var denominationParts = new List<string>();
            foreach (var (denomination, delta) in items)
            {
                // Zero deltas are left out of the breakdown only, not of the total, and negative
                // deltas print with their sign, as in 100円x-2枚.
                if (delta == 0) continue;
                denominationParts.Add($"{denomination}円x{delta}枚");
            }

            // An empty breakdown means every delta was zero, so the total is 0 and the text is
            // just 計0円. A zero total that comes from real changes still gets a breakdown, as in
            // 計0円（10円x1枚,5円x-2枚）, with the parts joined by an ASCII comma.
            if (denominationParts.Count == 0)
                return $"計{totalDeltaYen}円";
            return $"計{totalDeltaYen}円（{string.Join(",", denominationParts)}）";
        }
    }
}
