/*
 * A message about a member, with a message type, an optional time it was added, and an IsResolved
 * flag that defaults to false.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 会員メッセージ
/// </summary>
public class MemberMessageView
{
    public int Id { get; set; }
    public string Content { get; set; } = string.Empty;
    public int MemberId { get; set; }
    public MessageType Type { get; set; }
    public DateTime? AddedAt { get; set; }
    public bool IsResolved { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
