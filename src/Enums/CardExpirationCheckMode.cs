namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// カード期限チェックモード
/// </summary>
public enum CardExpirationCheckMode
{
    // チェックしない（期限関係なく利用可）
    NotCheck = 0,

    // チェックする（期限切れは利用不可）
    Check = 1
}
