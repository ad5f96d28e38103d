/*
 * Names a facility, year and month for a monthly closing; ForceCreate requests an empty closing
 * when no closing record exists.
 */
namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StoreMonthlyClosingRequest
    {
        public int? FacilityId { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        /// <summary>締めレコードが無いとき、空の締めを自動生成する（実精算者・金額は 0・人数 0。あとから更新可能）</summary>
        public bool ForceCreate { get; set; }
    }
}
