/*
 * Refund result whose JSON keys are fixed by attributes, so renaming the C# properties leaves the
 * wire format unchanged.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

public sealed class OrderRefundResponse
{
    [JsonPropertyName("refund")]
    public bool Refund { get; set; }

    [JsonPropertyName("payment_method")]
    public string PaymentMethod { get; set; } = null!;

    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }
}
