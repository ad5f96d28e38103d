/*
 * Describes a calendar search as either one Date or a StartDate–EndDate range. IsValid accepts
 * only those shapes or no dates at all, and HasSingleDate tells callers which mode applies.
 */
namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class CalendarSearchQuery
{
    /// <summary>
    /// 単一日検索
    /// </summary>
    public DateTime? Date { get; set; }

    /// <summary>
    /// 期間検索（開始）
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 期間検索（終了）
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// 日付パラメータの妥当性チェック
    /// </summary>
    public bool IsValid
    {
        get
        {
            // 単一日と期間の混在は不正
            if (Date.HasValue && (StartDate.HasValue || EndDate.HasValue))
            {
                return false;
            }

            // StartDateとEndDateは両方必要
            if (StartDate.HasValue && !EndDate.HasValue)
            {
                return false;
            }

            if (!StartDate.HasValue && EndDate.HasValue)
            {
                return false;
            }

            // Reached only with Date alone, with both range ends, or with no date at all, so an
            // empty query also passes.
            return true;
        }
    }

    /// <summary>
    /// 単一日検索かどうか
    /// </summary>
    public bool HasSingleDate => Date.HasValue && !StartDate.HasValue && !EndDate.HasValue;
}
