/*
 * Filters mileage refund history for a paged search: Apply chains one Where per supplied criterion
 * onto the caller's query and returns it unexecuted.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class MileageRefundHistorySearchQuery : PaginatedRequestBase
{
    public int? MemberId { get; set; }
    public DateTime? ExecutedAtFrom { get; set; }
    public DateTime? ExecutedAtTo { get; set; }

    public IQueryable<MileageRefundHistory> Apply(IQueryable<MileageRefundHistory> source)
    {
        // Each filter is skipped when its value is null, so with nothing set the source comes back
        // unchanged.
        if (MemberId is { } memberId)
        {
            source = source.Where(h => h.MemberId == memberId);
        }
        if (ExecutedAtFrom is not null)
        {
            // Both bounds are inclusive, so a From equal to To keeps only rows executed at exactly
            // that instant.
            source = source.Where(h => h.ExecutedAt >= ExecutedAtFrom.Value);
        }
        if (ExecutedAtTo is not null)
        {
            source = source.Where(h => h.ExecutedAt <= ExecutedAtTo.Value);
        }

        return source;
    }
}
