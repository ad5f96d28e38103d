/*
 * Holds the result of checking one date against the managed calendar, with optional day type,
 * title and calendar id for a matching entry.
 */
using System;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// 指定日が管理カレンダー（休・祭／論理削除除く）に該当するかの判定結果。
/// 該当時は日種と、管理画面等で確認用に渡すカレンダー名（キャッシュ行のタイトル）を返す。
/// </summary>
public sealed class CalendarHolidayStatusResponse
{
    /// <summary>カレンダー照合に使った日付（日単位に正規化・テナント暦）。</summary>
    public DateTime Date { get; set; }

    public bool IsHoliday { get; set; }

    /// <summary>
    /// Nullable so a non-holiday result can leave it unset.
    /// </summary>
    public DayType? DayType { get; set; }

    /// <summary>ゲスト向け等に見せないこと。管理画面での目視確認用。</summary>
    public string? Title { get; set; }

    public int? CalendarId { get; set; }
}
