namespace Net.Obmeno.LeisureStation.Domain.Framework;

/// <summary>
/// ページネーション基底リクエストクラス
/// </summary>
public abstract class PaginatedRequestBase
{
    /// <summary>
    /// ページ番号（デフォルト: 1）
    /// </summary>
    public int PageNumber { get; set; } = 1;

    /// <summary>
    /// ページサイズ（デフォルト: 10）
    /// </summary>
    public int PageSize { get; set; } = 10;

    /// <summary>
    /// ソート項目名
    /// </summary>
    public string? SortBy { get; set; }

    /// <summary>
    /// 降順ソート
    /// </summary>
    public bool SortDescending { get; set; }

    /// <summary>
    /// リクエストパラメータの妥当性を検証
    /// </summary>
    /// <param name="errorMessage">エラーメッセージ</param>
    /// <returns>検証成功時はtrue</returns>
    public virtual bool IsValid(out string errorMessage)
    {
        if (PageNumber < 1)
        {
            errorMessage = "Page number must be greater than 0";
            return false;
        }

        if (PageSize < 1)
        {
            errorMessage = "Page size must be greater than 0";
            return false;
        }

        errorMessage = string.Empty;
        return true;
    }
}
