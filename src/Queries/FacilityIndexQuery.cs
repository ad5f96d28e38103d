namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>
/// 施設設定情報一覧クエリ
/// </summary>
public class FacilityIndexQuery
{
    /// <summary>
    /// 施設 ID（省略時は全施設）
    /// </summary>
    public int? FacilityId { get; set; }
}
