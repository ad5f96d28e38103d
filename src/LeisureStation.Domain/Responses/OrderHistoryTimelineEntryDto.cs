/*
 * Holds one display row of the order history list, filled by code elsewhere. Text fields default
 * to an empty string, so an unset column stays non-null. DisplayAt, Amount, BallCount and
 * OrderStatus are nullable, so a row can leave them blank.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>注文履歴：メイン／サブ1／サブ2 行の表示用 DTO（合計行は先頭に単独行）。</summary>
public sealed class OrderHistoryTimelineEntryDto
{
    public int SourceId { get; set; }

    public string EntryKind { get; set; } = "";

    /// <summary>打席列の見出し（LaneType マスタ表示名）。注文に紐付かない行は空。</summary>
    public string BayNumberDisplay { get; set; } = "";

    /// <summary>画面一覧「種別」（メイン行のみ。店頭受付／予約 等）。</summary>
    public string KindDisplay { get; set; } = "";

    /// <summary>利用日時（UTC）。合計行は null。</summary>
    public DateTime? DisplayAt { get; set; }

    /// <summary>
    /// Unlike the other strings, this has no default: it is null until assigned, and null! only
    /// silences the compiler warning.
    /// </summary>
    public string StaffName { get; set; } = null!;

    public string PaymentMethodDisplay { get; set; } = "";

    /// <summary>画面一覧「利用会員番号」（カードNo 端末表記。先頭ゼロは文字列として保持）。</summary>
    public string HolderNumber { get; set; } = "";

    /// <summary>画面一覧「名前」（<c>MstMember.NameKanji</c>。無ければ JOIN 名→<c>ReservationRemarks</c> 先頭）。</summary>
    public string MemberName { get; set; } = "";

    /// <summary>合計（本体）のみ数値。先頭行は <c>null</c>。</summary>
    public decimal? Amount { get; set; }

    /// <summary>利用ボール数（ゲーム件数。画面「利用球数」列。先頭行は <c>null</c>）。</summary>
    public decimal? BallCount { get; set; }

    public string StatusDisplay { get; set; } = "";

    /// <summary>
    /// StatusDisplay is a separate string and is not derived from this value here, so keep the two
    /// in step.
    /// </summary>
    public OrderStatus? OrderStatus { get; set; }
}
