using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 祝日同期リクエスト
/// </summary>
public class SyncHolidaysRequest
{
    /// <summary>
    /// 取得対象年
    /// 省略時は当年を取得する。
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "Year")]
    [Range(1900, 2100, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Year_Range")]
    public int? Year { get; set; }
}
