/*
 * Filters MonthlyClosing records by facility and an inclusive Year range, appending one Where for
 * each value that is set; with nothing set, the source passes through as is.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class MonthlyClosingSearchQuery : PaginatedRequestBase
{
    public int? FacilityId { get; set; }
    public int? YearFrom { get; set; }
    public int? YearTo { get; set; }

    public IQueryable<MonthlyClosing> Apply(IQueryable<MonthlyClosing> source)
    {
        if (FacilityId is { } facilityId)
        {
            source = source.Where(m => m.FacilityId == facilityId);
        }
        if (YearFrom is { } yearFrom)
        {
            // With YearFrom 2023 and YearTo 2024, rows of both years pass.
            source = source.Where(m => m.Year >= yearFrom);
        }
        if (YearTo is { } yearTo)
        {
            source = source.Where(m => m.Year <= yearTo);
        }

        return source;
    }
}
