namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>
/// 返却キー設定一覧取得クエリ
/// </summary>
public class DepositOptionIndexQuery
{
    /// <summary>
    /// 施設 ID
    /// </summary>
    public int? FacilityId { get; set; }
}
