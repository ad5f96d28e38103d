/*
 * Pairs a Staff record with a token string as a staff login's result.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StaffLoginResponse
    {
        public Staff Staff { get; set; } = null!;
        public string Token { get; set; } = string.Empty;
    }
}
