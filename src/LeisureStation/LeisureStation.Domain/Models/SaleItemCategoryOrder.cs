/*
 * Holds a sort position for each category, in its own table.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Net.Obmeno.LeisureStation.Domain.Models;

[Table("sale_item_category_orders")]
public class SaleItemCategoryOrder
{
    public int CategoryId { get; set; }
    public int SortOrder { get; set; }
}
