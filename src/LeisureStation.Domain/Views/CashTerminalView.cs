/*
 * State of a change machine: a name, an optional address, and a count for each coin and note from
 * 1 to 10,000 yen.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// 釣銭機
/// </summary>
public class CashTerminalView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Address { get; set; }
    /// <summary>
    /// These hold piece counts, not yen. A cash total is each count times its face value; for
    /// example, 3 hundred-yen coins and 2 thousand-yen notes make 2,300 yen.
    /// </summary>
    public int OneYenCoinCount { get; set; }
    public int FiveYenCoinCount { get; set; }
    public int TenYenCoinCount { get; set; }
    public int FiftyYenCoinCount { get; set; }
    public int HundredYenCoinCount { get; set; }
    public int FiveHundredYenCoinCount { get; set; }
    public int ThousandYenBillCount { get; set; }
    public int TwoThousandYenBillCount { get; set; }
    public int FiveThousandYenBillCount { get; set; }
    public int TenThousandYenBillCount { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
