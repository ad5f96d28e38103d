/*
 * Base class adding nullable creation and update timestamps, which stay null until they are
 * assigned.
 */
namespace Net.Obmeno.LeisureStation.Domain.Framework;

/// <summary>
/// 作成日時と更新日を持つエンティティの基底クラス
/// </summary>
public abstract class Auditable
{
    public DateTime? CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }
}
