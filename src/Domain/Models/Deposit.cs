/*
 * Holds one payment or refund transaction with its amounts, payment split, points and optional
 * links to a member, cash terminal and staff. It also derives the signed cash share used by
 * terminal closing and the payment-only cash share used by facility closing. IsCountableForClosing
 * decides which statuses take part in a closing at all.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>預かり金</summary>
public class Deposit : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [ForeignKey("MemberId")]
    public int? MemberId { get; set; }
    public virtual Member? Member { get; set; }

    /// <summary>関係者コード</summary>
    public string? RelationCode { get; set; }

    /// <summary>備考（決済証明書用の表題）</summary>
    public string? Note { get; set; }

    /// <summary>預かり日時</summary>
    public DateTime DepositedAt { get; set; }

    /// <summary>金額</summary>
    [Precision(18, 2)]
    public decimal Amount { get; set; }

    /// <summary>単価</summary>
    [Precision(18, 2)]
    public decimal Price { get; set; }

    /// <summary>値引き金額</summary>
    [Precision(18, 2)]
    public decimal DiscountAmount { get; set; }

    /// <summary>消費税</summary>
    [Precision(18, 2)]
    public decimal Tax { get; set; }

    /// <summary>決済方法が Cash のとき、正味現金部分（金額 − クレジット − 金券）。それ以外は 0。施設締め・レジ不足報告で使用。</summary>
    [NotMapped]
    public decimal CashAmount => PaymentMethod == PaymentMethod.Cash
        ? Amount - CreditAmount - GiftCertificateAmount
        : 0m;

    /// <summary>クレジット支払の金額</summary>
    [Precision(18, 2)]
    public decimal CreditAmount { get; set; }

    /// <summary>金券支払の金額（未使用の場合 0）</summary>
    [Precision(18, 2)]
    public decimal GiftCertificateAmount { get; set; }

    /// <summary>ポイント付与数</summary>
    public int Point { get; set; }

    /// <summary>プレミアムポイント</summary>
    [Precision(18, 2)]
    public decimal PremiumPoint { get; set; }

    /// <summary>マイレージ付与数</summary>
    public int Mileage { get; set; }

    /// <summary>ケージ利用数</summary>
    public int ServiceCageCount { get; set; }

    /// <summary>決済方法</summary>
    public PaymentMethod PaymentMethod { get; set; }

    /// <summary>取引区分</summary>
    public DepositTransactionKind TransactionKind { get; set; }

    /// <summary>ステータス</summary>
    public DepositStatus Status { get; set; } = DepositStatus.Paid;

    /// <summary>伝票日</summary>
    public DateTime RecordingOn { get; set; }

    public int? CashTerminalId { get; set; }

    [ForeignKey("CashTerminalId")]
    public virtual CashTerminal? CashTerminal { get; set; }

    /// <summary>ポイント履歴</summary>
    [JsonIgnore]
    public virtual ICollection<PointHistory> PointHistories { get; set; } = [];

    /// <summary>現金取引（入出金）記録</summary>
    [JsonIgnore]
    public virtual ICollection<CashTerminalOperationHistory> CashTerminalOperationHistories { get; set; } = [];

    public int? StaffId { get; set; }

    [ForeignKey("StaffId")]
    public virtual Staff? Staff { get; set; }

    /// <summary>
    /// ドメインオブジェクト非依存の営業締め用契約。
    /// 端末締めの現金不足計算で解釈し、クレジット・金券は控除済みを反映した符号付き額。
    /// DB に保存せず <see cref="CashAmount"/> と取引区分から算出する。
    /// </summary>
    public decimal GetSignedCashPortionForTerminalClosing()
    {
        // Credit and gift-certificate deposits contribute no cash to a terminal, whatever their
        // amounts.
        if (PaymentMethod != PaymentMethod.Cash)
            return 0m;

        // Same difference as CashAmount but clamped at zero, e.g. Amount 1000, Credit 700 and Gift
        // 500 give -200, which becomes 0, so an overpaid split never reduces the cash total.
        var cash = Amount - CreditAmount - GiftCertificateAmount;
        if (cash < 0m)
            cash = 0m;

        // A refund takes cash out of the terminal, e.g. a cash refund of 1000 returns -1000; every
        // other kind returns the positive value.
        return TransactionKind == DepositTransactionKind.Refund
            ? -cash
            : cash;
    }

    /// <summary>施設締めの現金売上系: 取引区分が <see cref="DepositTransactionKind.Payment"/> のとき <see cref="CashAmount"/>（非負。0〜）。返金など非 Payment はここでは現金に加算しない。</summary>
    public decimal GetPaymentCashPortionForFacilityClosing()
    {
        // Unlike the terminal method, refunds and every other non-Payment kind return 0 here
        // instead of a negative amount.
        if (TransactionKind != DepositTransactionKind.Payment)
            return 0m;

        // CashAmount is already 0 for non-cash methods; the clamp removes negative results from
        // overpaid splits.
        var cash = CashAmount;
        return cash < 0m ? 0m : cash;
    }

    /// <summary>締め計上対象か（キャンセル済み・返金済みステータスは除外）。</summary>
    public bool IsCountableForClosing() =>
        Status != DepositStatus.Cancelled && Status != DepositStatus.Refunded;
}
