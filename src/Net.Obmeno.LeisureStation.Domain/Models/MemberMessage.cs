/*
 * Records a message tied to a member, with a type, a resolved flag and mandatory text.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class MemberMessage : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public int MemberId { get; set; }
    /// <summary>
    /// The member is hidden from JSON, and the non-nullable MemberId makes the link required.
    /// </summary>
    [ForeignKey("MemberId")]
    [JsonIgnore]
    public virtual Member Member { get; set; } = null!;

    public MessageType Type { get; set; }

    /// <summary>
    /// New messages start unresolved unless the initializer sets the flag.
    /// </summary>
    public bool IsResolved { get; set; } = false;
    
    /// <summary>
    /// Must be set at construction. No StringLength is given, so this class puts no cap on its
    /// length.
    /// </summary>
    public required string Content { get; set; }
}
