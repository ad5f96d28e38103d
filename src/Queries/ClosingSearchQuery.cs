/*
 * Narrows a query of Closing records by facility, closing-date range and closing type. Each filter
 * that has a value adds one Where clause, and the clauses combine with AND. If no filter is set,
 * the source is returned unchanged.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class ClosingSearchQuery : PaginatedRequestBase
{
    public int? FacilityId { get; set; }
    public DateOnly? ClosingOnFrom { get; set; }
    public DateOnly? ClosingOnTo { get; set; }
    public ClosingType? ClosingType { get; set; }

    public IQueryable<Closing> Apply(IQueryable<Closing> source)
    {
        if (FacilityId is { } facilityId)
        {
            source = source.Where(c => c.FacilityId == facilityId);
        }
        if (ClosingOnFrom is not null)
        {
            // Closings with no ClosingOn are excluded whenever either date bound is set. Both
            // bounds are inclusive, so equal From and To select a single day.
            source = source.Where(c => c.ClosingOn.HasValue && c.ClosingOn.Value >= ClosingOnFrom.Value);
        }
        if (ClosingOnTo is not null)
        {
            source = source.Where(c => c.ClosingOn.HasValue && c.ClosingOn.Value <= ClosingOnTo.Value);
        }
        if (ClosingType is { } closingType)
        {
            source = source.Where(c => c.ClosingType == closingType);
        }

        return source;
    }
}
