using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 預り金取引区分
/// </summary>
public enum DepositTransactionKind
{
    // 入金
    Payment,

    // 戻し（払い出し）
    Refund,

    // 失効
    Expiration
}
