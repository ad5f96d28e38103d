using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 利用可能時間帯
/// </summary>
public class UsagePeriod : Auditable {
    /// <summary>
    /// 利用可能時間帯ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 曜日
    /// </summary>
    public DayOfWeek DayOfWeek { get; set; }

    /// <summary>
    /// 適用開始時間
    /// </summary>
    public TimeSpan StartTime { get; set; }

    /// <summary>
    /// 適用終了時間
    /// </summary>
    public TimeSpan EndTime { get; set; }

    /// <summary>
    /// 有効フラグ
    /// </summary>
    public bool IsActive { get; set; } = true;

    /// <summary>
    /// 清掃待ち時間(分)
    /// </summary>
    /// <remarks>
    /// Session終了スタイルが時間経過+フロント手動清掃以外の場合に有効
    /// </remarks>
    public int CleaningWaitTime { get; set; }

    /// <summary>
    /// ベイ稼働設定ID
    /// </summary>
    public int? BayUsageSettingId { get; set; }

    /// <summary>
    /// ベイ稼働設定
    /// </summary>
    [ForeignKey(nameof(BayUsageSettingId))]
    [JsonIgnore]
    public virtual BayUsageSetting? BayUsageSetting { get; set; }

    /// <summary>
    /// 退場票の有無チェック
    /// </summary>
    public bool ExistsEntryCheck { get; set; } = true;
}
