namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 店舗更新時に送信する営業時間。
/// 曜日単位の開始/終了（属性不要）。
/// </summary>
public class BusinessHourRequest
{
    /// <summary>1:月, 2:火, 3:水, 4:木, 5:金, 6:土, 7:日</summary>
    public int DayOfWeek { get; set; }

    public string OpenTime { get; set; } = "09:00";
    public string CloseTime { get; set; } = "22:00";
    public string SalesStartTime { get; set; } = "09:00";
    public string SalesEndTime { get; set; } = "22:00";
}
