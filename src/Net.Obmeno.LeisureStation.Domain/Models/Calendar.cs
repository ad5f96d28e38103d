namespace Net.Obmeno.LeisureStation.Domain.Models;

using Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 日付情報
/// </summary>
public class Calendar : Framework.Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 日付
    /// </summary>
    [Required]
    public DateTime Date { get; set; }

    /// <summary>
    /// 日種別
    /// </summary>
    [Required]
    public DayType DayType { get; set; }

    /// <summary>
    /// タイトル
    /// </summary>
    [StringLength(100)]
    public string? Title { get; set; }

    /// <summary>
    /// 説明
    /// </summary>
    [StringLength(500)]
    public string? Description { get; set; }

    /// <summary>
    /// 開始時間 (特別営業日の場合）
    /// </summary>
    public TimeSpan? OpenTime { get; set; }

    /// <summary>
    /// 終了時間 (特別営業日の場合）
    /// </summary>
    public TimeSpan? CloseTime { get; set; }

    /// <summary>
    /// 毎年繰り返すかどうか
    /// </summary>
    public bool IsRecurring { get; set; }

    /// <summary>
    /// 繰り返し用の月（例：元日なら1）
    /// </summary>
    public int? RecurringMonth { get; set; }

    /// <summary>
    /// 繰り返し用の日（例：元日なら1）
    /// </summary>
    public int? RecurringDay { get; set; }

    /// <summary>
    /// カレンダー一覧で編集する項目のみ上書きし、主キー・年間繰り返し指定は維持する
    /// </summary>
    public void CopyUpdatableFieldsFrom(Calendar source)
    {
        DayType = source.DayType;
        Title = source.Title;
        Description = source.Description;
        OpenTime = source.OpenTime;
        CloseTime = source.CloseTime;
    }
}
