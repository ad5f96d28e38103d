using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 利用履歴検索リクエスト
/// </summary>
public class MemberUsageHistorySearchRequest : PaginatedRequestBase
{
    /// <summary>
    /// 特定の会員のみを対象にフィルタリングする場合の会員ID
    /// </summary>
    public int? MemberId { get; set; }

    /// <summary>
    /// 利用日時の開始
    /// </summary>
    public DateTime? ExecutedAtFrom { get; set; }

    /// <summary>
    /// 利用日時の終了
    /// </summary>
    public DateTime? ExecutedAtTo { get; set; }

    public MemberUsageHistorySearchRequest()
    {
        SortBy = "executedAt";
        SortDescending = true;
    }
}
