/*
 * Keeps one member's running balances: prepaid and premium points, mileage, service cage tickets,
 * cumulative usage and visit count, plus the arithmetic that moves them. Payment settlement spends
 * premium before regular points through SubtractAmountPreferringPremium and reports what each
 * balance actually gave up. RestorePaidOrderSettlement can add those amounts back when a payment
 * is cancelled. Deposit, refund and revocation methods adjust fields in place. None of these
 * methods persist anything, so the caller saves the entity.
 */
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 支払額・来店記録・ポイント類を保持する会員別の残高テーブル
/// </summary>
public class MemberBalance : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [ForeignKey("MemberId")]
    public int MemberId { get; set; }
    /// <summary>
    /// Ignored in JSON so that serializing a balance does not pull in the member, whose
    /// MemberBalance property points back here.
    /// </summary>
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    /// <summary>
    /// 最終来店日
    /// </summary>
    public DateTime? LastVisitOn { get; set; }

    /// <summary>
    /// 来店回数
    /// </summary>
    public int VisitCount { get; set; }

    /// <summary>
    /// プリペイド残高の期限
    /// </summary>
    public DateTime? ExpiryOn { get; set; }

    /// <summary>
    /// プリペイド残高
    /// </summary>
    [Precision(18, 2)]
    public decimal DepositAmount { get; set; }

    /// <summary>
    /// 利用累計金額
    /// </summary>
    [Precision(18, 2)]
    public decimal UsageAmount { get; set; }

    /// <summary>
    /// プリペイド利用可能金額
    /// </summary>
    [Precision(18, 2)]
    public decimal RemainingPoint { get; set; }

    /// <summary>
    /// プレミアム利用可能金額
    /// </summary>
    [Precision(18, 2)]
    public decimal RemainingPremiumPoint { get; set; }

    /// <summary>
    /// マイレージ残高
    /// </summary>
    public int Mileage { get; set; }

    /// <summary>
    /// サービスケージ券（打席利用券・未使用の合計）
    /// </summary>
    public int ServiceCageCount { get; set; }

    public int BalanceMismatchFlag { get; set; }

    /// <summary>
    /// プレミアムポイント残高から差し引き（プレミアムを先に使う）
    /// </summary>
    public void SubtractAmountPreferringPremium(decimal amount)
    {
        // Zero or negative amounts change nothing.
        if (amount <= 0)
            return;

        // Example: with premium 300, regular 500 and amount 1000, premium drops to 0 and 700 is
        // left. Regular then drops to 0, and the remaining 200 is not recorded anywhere, so
        // neither balance goes below zero here.
        var toPremium = Math.Min(RemainingPremiumPoint, amount);
        RemainingPremiumPoint -= toPremium;
        amount -= toPremium;
        if (amount <= 0)
            return;

        var toPoint = Math.Min(RemainingPoint, amount);
        RemainingPoint -= toPoint;
    }

    /// <summary>
    /// 決済完了時の連動処理。<paramref name="orderTotal"/> をプレミアム・通常の順に各残高から差し引き、
    /// 累計利用額に加算する。各残高から実際に差し引いた額（プレミアム・通常）を返す。
    /// </summary>
    public (decimal GrantedPremium, decimal GrantedPoints) ApplyPaidOrderSettlement(decimal orderTotal)
    {
        // Zero or negative totals neither consume balances nor add to UsageAmount.
        if (orderTotal <= 0)
            return (0m, 0m);

        // Balances are captured first so that the consumed amounts come out as differences. With
        // premium 300, regular 500 and a total of 1000, it returns (300, 500), while UsageAmount
        // still grows by the full 1000.
        var prevPremiumBalance = RemainingPremiumPoint;
        var prevRemainingBalance = RemainingPoint;
        SubtractAmountPreferringPremium(orderTotal);
        var consumedPremium = prevPremiumBalance - RemainingPremiumPoint;
        var consumedRemaining = prevRemainingBalance - RemainingPoint;
        UsageAmount += orderTotal;
        return (consumedPremium, consumedRemaining);
    }

    /// <summary>
    /// Runs the settlement and stores the consumed premium and regular amounts on the order. These
    /// are the amounts a later RestorePaidOrderSettlement call would add back.
    /// </summary>
    public (decimal GrantedPremium, decimal GrantedPoints) ApplyPaidOrderSettlementAndRecordOnOrder(Order order, decimal orderTotal)
    {
        // Checked before settlement, so a null order leaves the balances untouched.
        ArgumentNullException.ThrowIfNull(order);
        var (premium, remaining) = ApplyPaidOrderSettlement(orderTotal);
        order.UsedPremiumPoint = premium;
        order.UsedPoint = remaining;
        return (premium, remaining);
    }

    /// <summary>
    /// 決済取消時の残高・累計利用額のみを元に戻す。
    /// </summary>
    public void RestorePaidOrderSettlement(decimal restoreRemaining, decimal restorePremium, decimal orderTotalForUsageReduction)
    {
        // Amounts are added back without any cap. UsageAmount is clamped at zero, so a reduction
        // larger than the current total cannot make it negative.
        RemainingPoint += restoreRemaining;
        RemainingPremiumPoint += restorePremium;
        UsageAmount = Math.Max(0m, UsageAmount - orderTotalForUsageReduction);
    }

    /// <summary>
    /// 入金内容（ポイント・プレミアム・オプション由来のマイレージ・打席利用券）を残高に加算する。
    /// 入金レコード自体の保存は別途行うこと。
    /// </summary>
    public void AddFromDepositPayment(
        decimal point,
        decimal premiumAmount,
        int mileageDelta,
        int serviceCageDelta)
    {
        // Values are added as given, so a negative delta lowers a balance with no floor.
        RemainingPoint += point;
        RemainingPremiumPoint += premiumAmount;
        Mileage += mileageDelta;
        ServiceCageCount += serviceCageDelta;
    }

    /// <summary>
    /// 返金で入金時相当を取り消す（呼び出し側で残高が負にならないことを確認済みであること）。
    /// <paramref name="remainingPointToSubtract"/> が 0 のときはプリペイド分は減らさない。
    /// 累計利用額（UsageAmount）はここでは変更しない。
    /// </summary>
    public void SubtractFromDepositRefund(
        decimal premiumAmount,
        int mileageDelta,
        int serviceCageDelta,
        decimal remainingPointToSubtract)
    {
        // Premium, mileage and service cage counts are floored at zero. RemainingPoint has no
        // floor and is reduced only for a positive amount, so zero or a negative value leaves it
        // unchanged.
        RemainingPremiumPoint = Math.Max(0m, RemainingPremiumPoint - premiumAmount);
        Mileage = Math.Max(0, Mileage - mileageDelta);
        ServiceCageCount = Math.Max(0, ServiceCageCount - serviceCageDelta);
        if (remainingPointToSubtract > 0m)
            RemainingPoint -= remainingPointToSubtract;
    }

    /// <summary>
    /// 注文取消時：付与済み残高のみ減算。累計利用額（<see cref="UsageAmount"/>）は変更しない。
    /// </summary>
    public void SubtractRemainingForRevokedOrderPoints(decimal grantedPointsAmount)
    {
        // No floor is applied, so RemainingPoint goes negative when the amount exceeds it.
        RemainingPoint -= grantedPointsAmount;
    }

    /// <summary>
    /// プリペイドとプレミアムの残高合計
    /// </summary>
    public decimal TotalRemainingPoint => RemainingPoint + RemainingPremiumPoint;

    /// <summary>
    /// 指定日の来店として記録
    /// </summary>
    public void Visit(DateTime visitDay)
    {
        // Only a visit on a later calendar day than the last one increments VisitCount; a second
        // visit on the same day adds nothing. LastVisitOn is set to visitDay's date in every case,
        // including an earlier date.
        if (!LastVisitOn.HasValue || LastVisitOn.Value.Date < visitDay.Date)
            VisitCount++;

        LastVisitOn = visitDay.Date;
    }
}
