using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>
/// レジ端末操作履歴検索クエリ
/// </summary>
public class CashTerminalOperationHistorySearchQuery
{
    /// <summary>
    /// 操作が実行された日時（自）
    /// </summary>
    public DateTime? ExecutedAtFrom { get; set; }

    /// <summary>
    /// 操作が実行された日時（至）
    /// </summary>
    public DateTime? ExecutedAtTo { get; set; }

    /// <summary>
    /// 操作種別
    /// </summary>
    public CashTerminalOperationType? OperationType { get; set; }

    /// <summary>
    /// ページ番号
    /// </summary>
    public int PageNumber { get; set; } = 1;

    /// <summary>
    /// ページサイズ
    /// </summary>
    public int PageSize { get; set; } = 10;
}
