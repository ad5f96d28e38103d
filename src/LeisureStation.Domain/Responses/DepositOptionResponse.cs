using System;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// 預り金オプションレスポンス
/// </summary>
public class DepositOptionResponse
{
    /// <summary>
    /// 預り金オプションID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 金額（表示）
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// プレミアムポイント（表示）
    /// </summary>
    public int PremiumPoint { get; set; }

    /// <summary>
    /// 料金（表示）
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 消費税（表示）
    /// </summary>
    public decimal Tax { get; set; }

    /// <summary>
    /// 紐づくキャッシュターミナルIDの配列
    /// </summary>
    public int[] CashTerminalIds { get; set; } = Array.Empty<int>();

    /// <summary>
    /// 紐づく会員カテゴリーIDの配列
    /// </summary>
    public int[] MembershipCategoryIds { get; set; } = Array.Empty<int>();
}
