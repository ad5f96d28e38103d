/*
 * Holds the bound filter and paging parameters for a sale item search. These are name and code
 * text, category and membership category id lists, an inclusive price range, and several optional
 * numeric attributes.
 */
using Microsoft.AspNetCore.Mvc;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class SaleItemSearchQuery : PaginatedRequestBase
{
    public string? Name { get; set; }
    public string? Code { get; set; }

    /// <summary>
    /// Binds from the query key categoryIds rather than the property name, so
    /// ?categoryIds=1&amp;categoryIds=4 fills this array with 1 and 4.
    /// </summary>
    [FromQuery(Name = "categoryIds")]
    public int[]? SaleCategoryItemIds { get; set; }

    /// <summary>
    /// 下限金額（inclusive）
    /// </summary>
    public decimal? MinPrice { get; set; }

    /// <summary>
    /// 上限金額（inclusive）
    /// </summary>
    public decimal? MaxPrice { get; set; }

    public int[]? MembershipCategoryIds { get; set; }

    public int? Priority { get; set; }
    public int? BallValue { get; set; }
    public int? TimeValue { get; set; }
    public int? CouponValue { get; set; }
    public int? Type { get; set; }
}
