/*
 * Carries the new payment method to set on an existing deposit.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class DepositUpdatePaymentMethodRequest
{
    [Required]
    public PaymentMethod PaymentMethod { get; set; }
}
