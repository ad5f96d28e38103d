/*
 * Holds one sale item's sort position within one category, in its own table.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Net.Obmeno.LeisureStation.Domain.Models;

[Table("sale_item_category_item_orders")]
public class SaleItemCategoryItemOrder
{
    public int CategoryId { get; set; }
    public int ItemId { get; set; }
    public int SortOrder { get; set; }
}
