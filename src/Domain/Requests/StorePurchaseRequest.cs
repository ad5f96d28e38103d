/*
 * Carries one store purchase with its order time, a quantity of at least 1 and a unit price of at
 * least 0, each with a Japanese error message; Amount and TaxAmount are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    public class StorePurchaseRequest
    {
        [Required]
        public DateTime OrderDateTime { get; set; }

        [Required]
        [Range(1, int.MaxValue, ErrorMessage = "個数は1以上で入力してください")]
        public int Quantity { get; set; }

        [Required]
        [Range(0, double.MaxValue, ErrorMessage = "単価は0以上で入力してください")]
        public decimal UnitPrice { get; set; }

        public decimal? Amount { get; set; }

        public decimal? TaxAmount { get; set; }
    }
}
