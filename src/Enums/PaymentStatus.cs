using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 支払いステータス
/// </summary>
public enum PaymentStatus
{
    Pending = 0, // 未支払い
    Completed = 1, // 支払い済
    Overdue = 2, // 支払い遅延
    Cancelled = 3, // キャンセル
    Refunded = 4 // 返金済
} 
