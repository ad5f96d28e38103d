namespace Net.Obmeno.LeisureStation.Domain.Framework;

/// <summary>
/// ページネーション付きレスポンス
/// </summary>
/// <typeparam name="T">データ型</typeparam>
public class PaginatedResponse<T>
{
    /// <summary>
    /// データリスト
    /// </summary>
    public List<T> Items { get; set; } = new();

    /// <summary>
    /// 現在のページ番号
    /// </summary>
    public int PageNumber { get; set; }

    /// <summary>
    /// ページサイズ
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// 全体件数
    /// </summary>
    public int TotalCount { get; set; }

    /// <summary>
    /// 総ページ数
    /// </summary>
    public int TotalPages { get; set; }
}
