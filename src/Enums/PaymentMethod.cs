using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 支払方法
/// </summary>
public enum PaymentMethod
{
    // 現金
    Cash,
    
    // クレジットカード
    CreditCard,
    
    // 後払い・掛売
    OnAccount,
    
    // チャージ
    Charged,
    
    // マイレージ
    Mileage,
    
    // サービス調整
    ServiceAdjustment,
    
    // 人保券（ギフト券）
    GiftCertificate,
    
    // 移行（旧データからの移行など）
    Migration,

    // システム調整
    SystemAdjustment
}
