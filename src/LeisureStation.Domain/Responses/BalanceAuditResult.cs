using System;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// 試合数残高監査結果
/// </summary>
public class BalanceAuditResult
{
    /// <summary>会員ID</summary>
    public int MemberId { get; set; }
    /// <summary>試合数残高期間計: 試合数残高（新仕様）の計算値</summary>
    public decimal CalculatedRemaining { get; set; }

    /// <summary>プレミアムポイント期間計: プレミアムポイント残高（新仕様）の計算値</summary>
    public decimal CalculatedPremium { get; set; }

    /// <summary>マイレージ: マイレージの計算値</summary>
    public decimal CalculatedMileage { get; set; }

    /// <summary>保存されている試合数残高（期間計）</summary>
    public decimal StoredRemaining { get; set; }

    /// <summary>保存されているプレミアムポイント残高（期間計）</summary>
    public decimal StoredPremium { get; set; }

    /// <summary>保存されているマイレージ</summary>
    public decimal StoredMileage { get; set; }

    /// <summary>残高の差分（計算 - 保存）</summary>
    public decimal RemainingDiff { get; set; }

    /// <summary>プレミアムポイント残高の差分（計算 - 保存）</summary>
    public decimal PremiumDiff { get; set; }

    /// <summary>マイレージの差分（計算 - 保存）</summary>
    public decimal MileageDiff { get; set; }

    /// <summary>差分が検出されたかどうか</summary>
    public bool IsMismatch { get; set; }

    /// <summary>監査実行日時</summary>
    public DateTime AuditedAt { get; set; }
}
