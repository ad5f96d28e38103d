using System;
using System.Collections.Generic;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// 残高不整合会員一覧レスポンス
/// </summary>
public class BalanceMismatchListResponse
{
    /// <summary>
    /// 不整合会員のアイテムリスト
    /// </summary>
    public IReadOnlyList<BalanceMismatchItem> Items { get; set; } = Array.Empty<BalanceMismatchItem>();

    /// <summary>
    /// 総件数
    /// </summary>
    public int TotalCount { get; set; }
}

/// <summary>
/// 残高不整合会員アイテム
/// </summary>
public class BalanceMismatchItem
{
    /// <summary>
    /// 会員ID
    /// </summary>
    public int MemberId { get; set; }

    /// <summary>
    /// 会員名
    /// </summary>
    public string? MemberName { get; set; }

    /// <summary>
    /// 会員番号
    /// </summary>
    public string? MemberNumber { get; set; }

    /// <summary>
    /// 試合数残高の差分
    /// </summary>
    public decimal RemainingDiff { get; set; }

    /// <summary>
    /// プレミアムポイント残高の差分
    /// </summary>
    public decimal PremiumDiff { get; set; }

    /// <summary>
    /// マイレージの差分
    /// </summary>
    public decimal MileageDiff { get; set; }

    /// <summary>
    /// 最終監査日時
    /// </summary>
    public DateTime LastAuditedAt { get; set; }
}
