/*
 * Filters YearlyClosing records by facility and an inclusive FiscalYear range. Each filter that is
 * set adds one Where clause, combined with AND, and unset filters leave the source untouched.
 */
using Net.Obmeno.LeisureStation.Domain.Framework;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Queries;

public class YearlyClosingSearchQuery : PaginatedRequestBase
{
    public int? FacilityId { get; set; }
    public int? FiscalYearFrom { get; set; }
    public int? FiscalYearTo { get; set; }

    public IQueryable<YearlyClosing> Apply(IQueryable<YearlyClosing> source)
    {
        if (FacilityId is { } facilityId)
        {
            source = source.Where(y => y.FacilityId == facilityId);
        }
        // Setting only FiscalYearFrom leaves the range open above, and a From greater than To
        // yields no rows.
        if (FiscalYearFrom is { } fiscalYearFrom)
        {
            source = source.Where(y => y.FiscalYear >= fiscalYearFrom);
        }
        if (FiscalYearTo is { } fiscalYearTo)
        {
            source = source.Where(y => y.FiscalYear <= fiscalYearTo);
        }

        return source;
    }
}
