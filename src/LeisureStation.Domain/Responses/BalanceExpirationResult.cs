using System;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// 試合数残高期限切れ削除結果
/// </summary>
public class BalanceExpirationResult
{
    /// <summary>会員ID</summary>
    public int MemberId { get; set; }

    /// <summary>期限切れで削除された試合数残高</summary>
    public decimal ExpiredRemaining { get; set; }

    /// <summary>期限切れで削除されたプレミアムポイント</summary>
    public decimal ExpiredPremium { get; set; }

    /// <summary>期限切れで削除されたマイレージ</summary>
    public int ExpiredMileage { get; set; }

    /// <summary>削除実行日時</summary>
    public DateTime ExpiredAt { get; set; }

    /// <summary>預り金ID</summary>
    public int DepositId { get; set; }
}
