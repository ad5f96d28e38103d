namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// カード種別
/// </summary>
public enum CardType
{
    // 会員カード
    Member = 0,

    // 仮登録カード
    Visitor = 1,

    // 設定カード
    Setting = 2
}
