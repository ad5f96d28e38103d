using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>
/// 打席操作履歴検索クエリ
/// </summary>
public class BayOperationHistorySearchQuery
{
    /// <summary>
    /// 操作対象となった打席のID
    /// </summary>
    public int? BayId { get; set; }

    /// <summary>
    /// 紐づく打席利用レコードのID
    /// </summary>
    public int? BayUsageId { get; set; }

    /// <summary>
    /// 操作を実行したスタッフのID
    /// </summary>
    public int? StaffId { get; set; }

    /// <summary>
    /// 操作が実際に実行された業務上の日時（自）
    /// </summary>
    public DateTime? ExecutedAtFrom { get; set; }

    /// <summary>
    /// 操作が実際に実行された業務上の日時（至）
    /// </summary>
    public DateTime? ExecutedAtTo { get; set; }

    /// <summary>
    /// 操作種別
    /// </summary>
    public BayOperationType? OperationType { get; set; }

    /// <summary>
    /// ページ番号
    /// </summary>
    public int PageNumber { get; set; } = 1;

    /// <summary>
    /// ページサイズ
    /// </summary>
    public int PageSize { get; set; } = 10;

    /// <summary>
    /// Sorts文字列(Sort,Order)
    /// </summary>
    public string? Sorts { get; set; }
}
