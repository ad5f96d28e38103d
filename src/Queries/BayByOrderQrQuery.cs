namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>
/// 注文受付済み QR による打席取得クエリ
/// </summary>
public class BayByOrderQrQuery
{
    /// <summary>
    /// QR テキスト
    /// </summary>
    public string Qr { get; set; } = null!;

    /// <summary>
    /// 施設に絞る（任意、0 もしくは null はフィルタなし）
    /// </summary>
    public int? FacilityId { get; set; }
}
