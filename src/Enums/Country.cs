using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 国籍区分
/// </summary>
public enum Country
{
    Japan,          // にほん
    Vietnam,        // ベトナム
    English,        // 英語
}
