/*
 * Pages deposit list searches with optional member, period, transaction kind and name-reading text
 * filters. The paging and sort fields come from PaginatedRequestBase, and the defaults put the
 * newest deposits first.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

/// <summary>預り金一覧検索クエリ</summary>
public class DepositSearchQuery : PaginatedRequestBase
{
    /// <summary>会員 ID</summary>
    public int? MemberId { get; set; }

    /// <summary>対象期間（開始）</summary>
    public DateTime? StartDate { get; set; }

    /// <summary>対象期間（終了）</summary>
    public DateTime? EndDate { get; set; }

    /// <summary>預貸区分</summary>
    public DepositTransactionKind? TransactionKind { get; set; }

    /// <summary>名前フリガナ検索テキスト</summary>
    public string? SearchText { get; set; }

    public DepositSearchQuery()
    {
        // These are set in the constructor, so binding or an object initializer that supplies a
        // sort runs later and replaces this default.
        SortBy = "depositedAt";
        SortDescending = true;
    }
}
