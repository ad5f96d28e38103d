/*
 * Tax treatment options with implicit values 0, 1 and 2 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum TaxType
{

    // 非課税
    None,     

    // 内税
    TaxInclusive,      

    // 外税
    TaxExclusive,      
}
