/*
 * Carries an update for a cash terminal: its name, address and facility, twenty denomination
 * counts (ten plain counts and ten InCashBox counts), and the fields of an operation-history entry
 * (staff, operation type, amount, order and deposit). Attribute validation limits each count to
 * zero or more, and AreCountsNonNegative repeats that check in code for callers that never run the
 * validator. ApplyTo copies only the counts onto an existing balance, while ToCashTerminal builds
 * a new terminal with a new balance. Neither method carries the operation-history fields, so the
 * caller must read those directly.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Resources;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// Every denomination appears in four places: its property here, AreCountsNonNegative, ApplyTo and
/// ToCashTerminal. Adding or renaming one means editing all four, or the missed spot silently skips
/// the check, keeps the old stored value, or leaves the default of zero.
/// </summary>
public class CashTerminalUpdateWithOperationHistoryRequest
{
    /// <summary>
    /// The required modifier makes object initializers and System.Text.Json deserialization insist
    /// on Name being set; an empty string still passes, since there is no length attribute.
    /// </summary>
    public required string Name { get; set; }
    /// <summary>
    /// Address and FacilityId may be null and are copied as they are by ToCashTerminal, so the new
    /// terminal then has no address or facility.
    /// </summary>
    public string? Address { get; set; }
    public int? FacilityId { get; set; }

    /// <summary>
    /// Display takes the label from the FieldNames resource by key, and Range(0, int.MaxValue)
    /// rejects any negative count with the ValidationMessages Range_Min message. Every count below
    /// follows the same pattern, so -1 fails while 0 passes.
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "OneYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int OneYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TenYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TenYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiftyYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiftyYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "HundredYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int HundredYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveHundredYenCoinCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveHundredYenCoinCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "ThousandYenBillCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int ThousandYenBillCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TwoThousandYenBillCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TwoThousandYenBillCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveThousandYenBillCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveThousandYenBillCount { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TenThousandYenBillCount")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TenThousandYenBillCount { get; set; }

    /// <summary>
    /// The InCashBox counts are a second, separate set of ten; ApplyTo and ToCashTerminal copy each
    /// one onto the matching InCashBox field of the balance, never onto the plain count.
    /// </summary>
    [Display(ResourceType = typeof(FieldNames), Name = "OneYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int OneYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TenYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TenYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiftyYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiftyYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "HundredYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int HundredYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveHundredYenCoinCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveHundredYenCoinCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "ThousandYenBillCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int ThousandYenBillCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TwoThousandYenBillCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TwoThousandYenBillCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "FiveThousandYenBillCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int FiveThousandYenBillCountInCashBox { get; set; }

    [Display(ResourceType = typeof(FieldNames), Name = "TenThousandYenBillCountInCashBox")]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "Range_Min")]
    public int TenThousandYenBillCountInCashBox { get; set; }

    /// <summary>
    /// From here on the fields describe the operation being recorded rather than the terminal, and
    /// no method in this class reads them.
    /// </summary>
    public int? StaffId { get; set; }
    /// <summary>
    /// OperationType is a required free string, not an enum, so this type accepts any value and
    /// makes no check on its contents.
    /// </summary>
    public required string OperationType { get; set; }
    /// <summary>
    /// Amount, OrderId and DepositId are all optional.
    /// </summary>
    public decimal? Amount { get; set; }
    public int? OrderId { get; set; }
    public int? DepositId { get; set; }

    /// <summary>
    /// Returns true only when all twenty counts are zero or more, stopping at the first negative
    /// one; for example TenYenCoinCount = -2 returns false before any cash-box field is checked.
    /// Useful where the request is built in code and DataAnnotations validation never ran.
    /// </summary>
    public bool AreCountsNonNegative() =>
        OneYenCoinCount >= 0
        && FiveYenCoinCount >= 0
        && TenYenCoinCount >= 0
        && FiftyYenCoinCount >= 0
        && HundredYenCoinCount >= 0
        && FiveHundredYenCoinCount >= 0
        && ThousandYenBillCount >= 0
        && TwoThousandYenBillCount >= 0
        && FiveThousandYenBillCount >= 0
        && TenThousandYenBillCount >= 0
        && OneYenCoinCountInCashBox >= 0
        && FiveYenCoinCountInCashBox >= 0
        && TenYenCoinCountInCashBox >= 0
        && FiftyYenCoinCountInCashBox >= 0
        && HundredYenCoinCountInCashBox >= 0
        && FiveHundredYenCoinCountInCashBox >= 0
        && ThousandYenBillCountInCashBox >= 0
        && TwoThousandYenBillCountInCashBox >= 0
        && FiveThousandYenBillCountInCashBox >= 0
        && TenThousandYenBillCountInCashBox >= 0;

    /// <summary>
    /// Overwrites all twenty counts on an existing balance instead of adding to them, so a count of
    /// 3 replaces a stored 7 with 3. Name, Address, FacilityId and the operation fields are left
    /// untouched, and nothing here checks for negatives, so call AreCountsNonNegative first if the
    /// validator has not run.
    /// </summary>
    public void ApplyTo(CashTerminalBalance balance)
    {
        balance.OneYenCoinCount = OneYenCoinCount;
        balance.FiveYenCoinCount = FiveYenCoinCount;
        balance.TenYenCoinCount = TenYenCoinCount;
        balance.FiftyYenCoinCount = FiftyYenCoinCount;
        balance.HundredYenCoinCount = HundredYenCoinCount;
        balance.FiveHundredYenCoinCount = FiveHundredYenCoinCount;
        balance.ThousandYenBillCount = ThousandYenBillCount;
        balance.TwoThousandYenBillCount = TwoThousandYenBillCount;
        balance.FiveThousandYenBillCount = FiveThousandYenBillCount;
        balance.TenThousandYenBillCount = TenThousandYenBillCount;
        balance.OneYenCoinCountInCashBox = OneYenCoinCountInCashBox;
        balance.FiveYenCoinCountInCashBox = FiveYenCoinCountInCashBox;
        balance.TenYenCoinCountInCashBox = TenYenCoinCountInCashBox;
        balance.FiftyYenCoinCountInCashBox = FiftyYenCoinCountInCashBox;
        balance.HundredYenCoinCountInCashBox = HundredYenCoinCountInCashBox;
        balance.FiveHundredYenCoinCountInCashBox = FiveHundredYenCoinCountInCashBox;
        balance.ThousandYenBillCountInCashBox = ThousandYenBillCountInCashBox;
        balance.TwoThousandYenBillCountInCashBox = TwoThousandYenBillCountInCashBox;
        balance.FiveThousandYenBillCountInCashBox = FiveThousandYenBillCountInCashBox;
        balance.TenThousandYenBillCountInCashBox = TenThousandYenBillCountInCashBox;
    }

    /// <summary>
    /// Builds a fresh CashTerminal whose Balance is a new CashTerminalBalance holding the same
    /// twenty counts. The initializer sets only Name, Address, FacilityId and Balance, and StaffId,
    /// OperationType, Amount, OrderId and DepositId are dropped.
    /// </summary>
    public CashTerminal ToCashTerminal() => new()
    {
        Name = Name,
        Address = Address,
        FacilityId = FacilityId,
        Balance = new CashTerminalBalance
        {
            OneYenCoinCount = OneYenCoinCount,
            FiveYenCoinCount = FiveYenCoinCount,
            TenYenCoinCount = TenYenCoinCount,
            FiftyYenCoinCount = FiftyYenCoinCount,
            HundredYenCoinCount = HundredYenCoinCount,
            FiveHundredYenCoinCount = FiveHundredYenCoinCount,
            ThousandYenBillCount = ThousandYenBillCount,
            TwoThousandYenBillCount = TwoThousandYenBillCount,
            FiveThousandYenBillCount = FiveThousandYenBillCount,
            TenThousandYenBillCount = TenThousandYenBillCount,
            OneYenCoinCountInCashBox = OneYenCoinCountInCashBox,
            FiveYenCoinCountInCashBox = FiveYenCoinCountInCashBox,
            TenYenCoinCountInCashBox = TenYenCoinCountInCashBox,
            FiftyYenCoinCountInCashBox = FiftyYenCoinCountInCashBox,
            HundredYenCoinCountInCashBox = HundredYenCoinCountInCashBox,
            FiveHundredYenCoinCountInCashBox = FiveHundredYenCoinCountInCashBox,
            ThousandYenBillCountInCashBox = ThousandYenBillCountInCashBox,
            TwoThousandYenBillCountInCashBox = TwoThousandYenBillCountInCashBox,
            FiveThousandYenBillCountInCashBox = FiveThousandYenBillCountInCashBox,
            TenThousandYenBillCountInCashBox = TenThousandYenBillCountInCashBox
        }
    };
}
