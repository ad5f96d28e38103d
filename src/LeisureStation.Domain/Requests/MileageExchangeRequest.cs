namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// レジから実行するマイレージ→物品交換のリクエスト。
/// </summary>
public class MileageExchangeRequest
{
    public int MemberId { get; set; }
    public List<MileageExchangeOrderLineRequest> OrderItems { get; set; } = new();
    /// <summary>
    /// 交換注文に紐づく発券機ID。
    /// </summary>
    public int? CashTerminalId { get; set; }
}

/// <summary>
/// マイレージ交換の明細行。
/// </summary>
public class MileageExchangeOrderLineRequest
{
    /// <summary>
    /// 交換対象商品のID
    /// </summary>
    public int SaleItemId { get; set; }

    /// <summary>
    /// マイレージ交換数量
    /// </summary>
    public int Quantity { get; set; }
}
