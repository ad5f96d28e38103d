/*
 * Defines the shapes returned for a member's history views. MemberHistoryLineDto flattens orders
 * and cash terminal deposits into one list, and several of its fields change meaning with
 * SourceKind. MemberUsageHistoriesResponse instead keeps raw Order and Deposit lists in two
 * blocks, each defaulting to an empty array. MemberUsagePeriodAggregateDto holds per-member totals
 * over a period.
 */
using System;
using System.Collections.Generic;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>会員詳細画面の履歴一覧（オーダー・キャッシュ台の預り金）。</summary>
public sealed class MemberHistoryLineDto
{
    /// <summary><c>Order.Id</c> または <c>Deposit.Id</c>（画面の詳細リンク等用）。</summary>
    public int SourceId { get; set; }

    /// <summary>履歴行の一意キー（UI用）。</summary>
    public string RowKey { get; set; } = "";

    /// <summary>
    /// The line carries its own Id besides SourceId, which points back to the order or deposit
    /// record.
    /// </summary>
    public int Id { get; set; }

    public int MemberId { get; set; }

    /// <summary>
    /// ExecutedAt is kept apart from CreatedAt and UpdatedAt, so ordering by execution need not
    /// match record creation order.
    /// </summary>
    public DateTime ExecutedAt { get; set; }

    /// <summary>1: オーダー設備利用、2: キャッシュ台購入（入金）。</summary>
    public int HistoryType { get; set; }

    /// <summary>「分類」列に表示する、設備名／キャッシュターミナル名等。</summary>
    public string KindLabel { get; set; } = null!;

    /// <summary>実績入金（`Amount`）。オーダーでは入金なしのため <c>null</c>。</summary>
    public decimal? TransactionAmount { get; set; }

    /// <summary>実績入金に先行する入金ポイント（<c>DepositTransaction.PremiumPoint</c>。オーダーでは <c>null</c>）。</summary>
    public decimal? TransactionPremiumPoint { get; set; }

    /// <summary>Order: 試合数購入（<c>UsageUnits</c>）／Deposit: <c>CageCount</c>。</summary>
    public int? CageCount { get; set; }

    /// <summary>Order: オーダー額（税抜）（<c>Order.Amount</c>）／Deposit: 預り金額（<c>Amount</c>）。</summary>
    public decimal? Amount { get; set; }

    /// <summary>Order: 販売価格（<c>SalesAmount</c>）／Deposit: プレミアム（<c>PremiumPoint</c>）。</summary>
    public decimal? PremiumPoint { get; set; }

    /// <summary>
    /// Unlike the decimal amount fields, Point is an integer. Like them, it is nullable for lines
    /// with no value.
    /// </summary>
    public int? Point { get; set; }

    /// <summary>支払方法。</summary>
    public int? PaymentMethod { get; set; }

    /// <summary>備考。</summary>
    public string? Content { get; set; }

    /// <summary>会員別・明細ソート順の一貫した昇順付与（列ではない）。末尾が新しい。</summary>
    public int CumulativeCageCount { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime UpdatedAt { get; set; }

    /// <summary>詳細リンク用。<c>Order</c> または <c>Deposit</c>。</summary>
    public string SourceKind { get; set; } = "";
}

/// <summary>会員の「利用時間の履歴」初期表示用。オーダーと預り金の2ブロック。</summary>
public sealed class MemberUsageHistoriesResponse
{
    /// <summary>上段: オーダー（利用オーダー）。</summary>
    public IReadOnlyList<Order> Orders { get; set; } = Array.Empty<Order>();

    /// <summary>下段: 預り金。</summary>
    public IReadOnlyList<Deposit> Deposits { get; set; } = Array.Empty<Deposit>();
}

/// <summary>利用時間の履歴 期間集計。</summary>
public sealed class MemberUsagePeriodAggregateDto
{
    /// <summary>
    /// Each aggregate row covers a single member, identified here.
    /// </summary>
    public int MemberId { get; set; }
    /// <summary>
    /// Deposit and usage are summed separately, and no net figure is stored alongside them.
    /// </summary>
    public decimal DepositTotal { get; set; }
    public decimal UsageTotal { get; set; }
    /// <summary>
    /// EntryCount is a plain count of entries, independent of the decimal totals.
    /// </summary>
    public int EntryCount { get; set; }
}
