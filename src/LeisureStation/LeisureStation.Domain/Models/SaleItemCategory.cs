/*
 * A product category master kept in its own table and shaped into a tree through ParentId; a null
 * ParentId marks a top-level category.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models
{
    /// <summary>
    /// 商品分類マスタ
    /// </summary>
    [Table("sale_item_categories")]
    public class SaleItemCategory : Auditable
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        /// <summary>
        /// 商品分類の名称
        /// </summary>
        [StringLength(100)]
        public required string Name { get; set; }
        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool? IsDeleted { get; set; }
        /// <summary>
        /// 商品分類の説明
        /// </summary>
        [StringLength(255)]
        public string? Description { get; set; }
        /// <summary>
        /// 商品分類の親ID
        /// </summary>
        public int? ParentId { get; set; }
        /// <summary>
        /// Parent and Children are both hidden from JSON, so serializing a category never walks the
        /// tree in either direction. Children starts as an empty list, so code can add to it on a
        /// new instance.
        /// </summary>
        [ForeignKey("ParentId")]
        [JsonIgnore]
        public virtual SaleItemCategory? Parent { get; set; }
        /// <summary>
        /// 子の商品分類
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<SaleItemCategory> Children { get; set; } = new List<SaleItemCategory>();
    }
}
