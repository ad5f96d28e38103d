using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 貸出・補充履歴の登録リクエスト。
/// </summary>
public class CashTerminalOperationHistoryCreateRequest
{
    /// <summary>実行日時。</summary>
    public DateTime ExecutedAt { get; set; }

    /// <summary>区分（貸出／補充）。</summary>
    public CashTerminalOperationType OperationType { get; set; }

    /// <summary>担当者ID。NULL の場合は未記録として扱う。</summary>
    public int? StaffId { get; set; }

    /// <summary>1円硬貨の枚数。</summary>
    public int OneYenCoinCount { get; set; }

    /// <summary>5円硬貨の枚数。</summary>
    public int FiveYenCoinCount { get; set; }

    /// <summary>10円硬貨の枚数。</summary>
    public int TenYenCoinCount { get; set; }

    /// <summary>50円硬貨の枚数。</summary>
    public int FiftyYenCoinCount { get; set; }

    /// <summary>100円硬貨の枚数。</summary>
    public int HundredYenCoinCount { get; set; }

    /// <summary>500円硬貨の枚数。</summary>
    public int FiveHundredYenCoinCount { get; set; }

    /// <summary>千円札の枚数。</summary>
    public int ThousandYenBillCount { get; set; }

    /// <summary>2000円札の枚数。</summary>
    public int TwoThousandYenBillCount { get; set; }

    /// <summary>5000円札の枚数。</summary>
    public int FiveThousandYenBillCount { get; set; }

    /// <summary>10000円札の枚数。</summary>
    public int TenThousandYenBillCount { get; set; }

    /// <summary>内容（自由入力・上限255文字は API 側）。</summary>
    public string? Content { get; set; }
}
