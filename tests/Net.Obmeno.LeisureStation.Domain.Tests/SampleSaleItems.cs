/*
 * Builds SaleItem samples for the tests, covering the three tax types and two play types. Each
 * call returns a new instance, so a test that changes one cannot affect another.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

/// <summary>Sample products used as test input.</summary>
internal static class SampleSaleItems
{
    /// <summary>
    /// Beer is the only sample with a TaxRate, and the tests expect its Tax to be added on top of
    /// Price per unit.
    /// </summary>
    public static SaleItem Beer() =>
        new() { Id = 1, Name = "Beer", TaxType = TaxType.TaxExclusive, Price = 500, Tax = 50, TaxRate = 10 };

    public static SaleItem Coffee() =>
        new() { Id = 2, Name = "Coffee", TaxType = TaxType.TaxInclusive, Price = 330, Tax = 30 };

    public static SaleItem Towel() =>
        new() { Id = 3, Name = "Towel", TaxType = TaxType.None, Price = 1000 };

    /// <summary>
    /// Any name other than Beer or Coffee, including a misspelling, yields Towel.
    /// </summary>
    public static SaleItem ByName(string name) => name switch
    {
        "Beer" => Beer(),
        "Coffee" => Coffee(),
        _ => Towel(),
    };

    /// <summary>
    /// The default ids 10 and 20 stay apart from ids 1 to 3 used by the tax samples.
    /// </summary>
    public static SaleItem PayLaterBalls(int id = 10, decimal? ballValue = 0) =>
        new() { Id = id, Name = "Balls", PlayType = SaleItemPlayType.BallRental, BallValue = ballValue };

    public static SaleItem TimeRental(int id = 20) =>
        new() { Id = id, Name = "Hour", PlayType = SaleItemPlayType.TimeRental, Price = 1200 };
}
