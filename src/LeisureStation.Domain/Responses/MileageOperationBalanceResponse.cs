namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// マイレージ操作残高レスポンス
/// </summary>
public class MileageOperationBalanceResponse
{
    /// <summary>
    /// 会員ID
    /// </summary>
    public int MemberId { get; set; }
    /// <summary>
    /// 操作前のマイレージ
    /// </summary>
    public int MileageBefore { get; set; }
    /// <summary>
    /// 操作後のマイレージ
    /// </summary>
    public int MileageAfter { get; set; }
    /// <summary>
    /// 操作ポイント数
    /// </summary>
    public int TotalPointValue { get; set; }
    /// <summary>
    /// オーダーID
    /// </summary>
    public int OrderId { get; set; }
}
