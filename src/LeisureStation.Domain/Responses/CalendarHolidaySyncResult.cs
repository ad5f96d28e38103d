namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// カレンダー同期結果
/// </summary>
public class CalendarHolidaySyncResult
{
    /// <summary>
    /// 新規追加されたカレンダー数
    /// </summary>
    public int SyncedCount { get; set; }

    /// <summary>
    /// 更新されたカレンダー数
    /// </summary>
    public int UpdatedCount { get; set; }

    /// <summary>
    /// 処理対象の総数
    /// </summary>
    public int TotalCount { get; set; }
}
