/*
 * Turns a cash-terminal closing write request into a CashTerminalClosing entity for create or
 * update. ToEntity copies the amounts and denomination counts onto a new entity, then fills
 * Balance and finally has the entity set its own discrepancy. The request's DiscrepancyAmount is
 * never read here.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 管理試算表（<see cref="CashTerminalClosing"/>）の登録・更新リクエスト。
/// </summary>
public class CashTerminalClosingWriteRequest
{
    /// <summary>現金卓 ID。</summary>
    public int CashTerminalId { get; set; }

    /// <summary>貸出時の合計金額（内訳枚数の額の合計と一致）。</summary>
    public decimal Balance { get; set; }

    /// <summary>貸出金額。</summary>
    public decimal LoanAmount { get; set; }

    /// <summary>回収時の計数合計。NULL は回収前。</summary>
    public decimal? DepositAmount { get; set; }

    /// <summary>補充の合計金額。</summary>
    public decimal? ChargeAmount { get; set; }

    /// <summary>過不足金額。回収完了時にサーバー側でも再計算する。</summary>
    public decimal? DiscrepancyAmount { get; set; }

    /// <summary>1円硬貨の枚数（回収後）。</summary>
    public int OneYenCoinCount { get; set; }

    /// <summary>5円硬貨の枚数（回収後）。</summary>
    public int FiveYenCoinCount { get; set; }

    /// <summary>10円硬貨の枚数（回収後）。</summary>
    public int TenYenCoinCount { get; set; }

    /// <summary>50円硬貨の枚数（回収後）。</summary>
    public int FiftyYenCoinCount { get; set; }

    /// <summary>100円硬貨の枚数（回収後）。</summary>
    public int HundredYenCoinCount { get; set; }

    /// <summary>500円硬貨の枚数（回収後）。</summary>
    public int FiveHundredYenCoinCount { get; set; }

    /// <summary>千円札の枚数（回収後）。</summary>
    public int ThousandYenBillCount { get; set; }

    /// <summary>2000円札の枚数（回収後）。</summary>
    public int TwoThousandYenBillCount { get; set; }

    /// <summary>5000円札の枚数（回収後）。</summary>
    public int FiveThousandYenBillCount { get; set; }

    /// <summary>10000円札の枚数（回収後）。</summary>
    public int TenThousandYenBillCount { get; set; }

    /// <summary>
    /// リクエストを <see cref="CashTerminalClosing"/> エンティティに変換する。
    /// 内訳枚数から算出した合計が 0 以外ならその値を Balance とし、0 の場合はリクエストの Balance を使う。
    /// 過不足金額はエンティティ側で算出する。
    /// </summary>
    /// <returns>登録・更新用のエンティティ。</returns>
    public CashTerminalClosing ToEntity()
    {
        // Balance and DiscrepancyAmount are left out of the initializer on purpose: Balance
        // depends on the counts set here, and the discrepancy comes from the entity itself.
        CashTerminalClosing entity = new()
        {
            CashTerminalId = CashTerminalId,
            LoanAmount = LoanAmount,
            DepositAmount = DepositAmount,
            ChargeAmount = ChargeAmount,
            OneYenCoinCount = OneYenCoinCount,
            FiveYenCoinCount = FiveYenCoinCount,
            TenYenCoinCount = TenYenCoinCount,
            FiftyYenCoinCount = FiftyYenCoinCount,
            HundredYenCoinCount = HundredYenCoinCount,
            FiveHundredYenCoinCount = FiveHundredYenCoinCount,
            ThousandYenBillCount = ThousandYenBillCount,
            TwoThousandYenBillCount = TwoThousandYenBillCount,
            FiveThousandYenBillCount = FiveThousandYenBillCount,
            TenThousandYenBillCount = TenThousandYenBillCount,
        };

        // This must run after the initializer, because the total is computed on the entity from
        // the counts just assigned.
        decimal balanceFromStorage = entity.ComputeBalanceFromStorageDenominationCounts();
        // A zero total is treated as "no counts entered." For example, if every count is 0, a
        // request Balance of 50000 is kept. If the counts total 12000, that value replaces any
        // request Balance.
        entity.Balance = balanceFromStorage != decimal.Zero ? balanceFromStorage : Balance;

        // This is called last, so Balance and every copied field already hold their final values
        // when the entity calculates the discrepancy.
        entity.SetDiscrepancyAmount();

        return entity;
    }
}
