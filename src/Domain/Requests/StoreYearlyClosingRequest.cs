/*
 * Names a facility and fiscal year for a yearly closing.
 */
namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StoreYearlyClosingRequest
    {
        public int? FacilityId { get; set; }

        public int FiscalYear { get; set; }
    }
}
