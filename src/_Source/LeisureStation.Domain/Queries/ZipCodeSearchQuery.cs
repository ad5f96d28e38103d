/*
 * Takes a zip code from the request and exposes a trimmed, hyphen-free form for lookups.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class ZipCodeSearchQuery
{
    /// <summary>
    /// 郵便番号
    /// </summary>
    public string? ZipCode { get; set; }

    /// <summary>
    /// 正規化した郵便番号（ハイフン除去）
    /// </summary>
    [BindNever]
    public string NormalizedZipCode
    {
        get
        {
            // Null or blank input gives an empty string. Otherwise outer spaces are trimmed and
            // every '-' is removed, so " 123-4567 " becomes "1234567".
            return string.IsNullOrWhiteSpace(ZipCode) ? string.Empty : ZipCode.Trim().Replace("-", string.Empty);
        }
    }
}
