/*
 * Defines the data returned for the closing report: one root object that groups customer counts,
 * sales, points, ball counts, deposits by payment method, per-item sales, miscellaneous buckets,
 * approach and visitor breakdowns, and tax. Most sections repeat a Today / ThisMonth /
 * ThisFiscalYear split, either as three scalar properties or as three nested objects of one type.
 * Every nested object and list starts as new(), so a freshly constructed response serializes as a
 * full tree of zeros and empty lists rather than nulls. The types hold data only and compute
 * nothing.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Responses;

/// <summary>
/// Read-only summary for the closing report dialog (sales / customers).
/// </summary>
public class ClosingReportResponse
{
    public ClosingReportCustomersDto Customers { get; set; } = new();

    public ClosingReportSalesSectionDto Sales { get; set; } = new();

    public ClosingReportPointsDto Points { get; set; } = new();

    /// <summary>
    /// JsonPropertyName fixes the wire name as ballCount whatever naming policy the serializer
    /// uses; properties without the attribute take their names from that policy.
    /// </summary>
    [JsonPropertyName("ballCount")]
    public int BallCount { get; set; }

    [JsonPropertyName("vendorUsageBallCount")]
    public int VendorUsageBallCount { get; set; }

    public ClosingReportDepositsSectionDto Deposits { get; set; } = new();

    /// <summary>Stock/rental line name × Today / Month / FY of payment amount.</summary>
    public List<ClosingReportSaleItemRowDto> SaleItemRows { get; set; } = new();

    /// <summary>
    /// Holds one bucket set per period, each splitting amounts into the five fields of
    /// ClosingReportEtcBucketsDto.
    /// </summary>
    public ClosingReportEtcDto Etc { get; set; } = new();
    public ClosingReportApproachAmountDto ApproachAmount { get; set; } = new();
    /// <summary>
    /// Named rows per period, while ApproachAmount carries totals for the same periods; nothing
    /// here forces the totals to equal the row sums.
    /// </summary>
    public List<ClosingReportApproachRowDto> Approaches { get; set; } = new();
    public ClosingReportVisitorAmountDto VisitorAmount { get; set; } = new();
    public List<ClosingReportVisitorRowDto> Visitors { get; set; } = new();
    public ClosingReportTaxDto Tax { get; set; } = new();
}

/// <summary>
/// Kept as decimal, whereas ClosingReportSalesPeriodDto.Tax is int; the two values are separate and
/// are not linked by this code.
/// </summary>
public class ClosingReportTaxDto
{
    public decimal Today { get; set; }
    public decimal ThisMonth { get; set; }
    public decimal ThisFiscalYear { get; set; }
}

public class ClosingReportVisitorAmountDto
{
    public int Today { get; set; }
    public int ThisMonth { get; set; }
    public int ThisFiscalYear { get; set; }
}

public class ClosingReportVisitorRowDto
{
    /// <summary>
    /// Defaults to an empty string so a row never serializes with a null name.
    /// </summary>
    public string Name { get; set; } = "";
    public int Today { get; set; }
    public int ThisMonth { get; set; }
    public int ThisFiscalYear { get; set; }
}

public class ClosingReportApproachAmountDto
{
    public int Today { get; set; }
    public int ThisMonth { get; set; }
    public int ThisFiscalYear { get; set; }
}

public class ClosingReportApproachRowDto
{
    public string Name { get; set; } = "";
    public int Today { get; set; }
    public int ThisMonth { get; set; }
    public int ThisFiscalYear { get; set; }
}

public class ClosingReportEtcDto
{
    public ClosingReportEtcBucketsDto Today { get; set; } = new();
    public ClosingReportEtcBucketsDto ThisMonth { get; set; } = new();
    public ClosingReportEtcBucketsDto ThisFiscalYear { get; set; } = new();
}

public class ClosingReportEtcBucketsDto
{
    public decimal Card { get; set; }
    public decimal Bay1 { get; set; }
    public decimal Bay2 { get; set; }
    public decimal Sega { get; set; }
    public decimal Others { get; set; }
}

public class ClosingReportSaleItemRowDto
{
    /// <summary>
    /// Identifies the stock or rental line; Name is the label shown beside its three payment
    /// amounts.
    /// </summary>
    public int SaleItemId { get; set; }
    public string Name { get; set; } = "";
    public decimal PaymentDayAmount { get; set; }
    public decimal PaymentMonthAmount { get; set; }
    public decimal PaymentFiscalYearAmount { get; set; }
}

public class ClosingReportCustomersDto
{
    public ClosingReportCustomerPeriodDto Today { get; set; } = new();
    public ClosingReportCustomerPeriodDto ThisMonth { get; set; } = new();
    public ClosingReportCustomerPeriodDto ThisFiscalYear { get; set; } = new();
}

public class ClosingReportCustomerPeriodDto
{
    public int Ic { get; set; }
    public int Visitor { get; set; }
    public int Holder { get; set; }
    /// <summary>Total customers: IC + Visitor + Holder (closing report colD — not payment sum).</summary>
    public int Amount { get; set; }
    public int Approach { get; set; }
    public int NonApproach { get; set; }
    /// <summary>Amount ÷ Approach; colD ÷ colC, blank when colC = 0.</summary>
    public decimal AverageTransactionValue { get; set; }
}

public class ClosingReportSalesSectionDto
{
    public ClosingReportSalesPeriodDto Today { get; set; } = new();
    public ClosingReportSalesPeriodDto ThisMonth { get; set; } = new();
    public ClosingReportSalesPeriodDto ThisFiscalYear { get; set; } = new();
}

public class ClosingReportSalesPeriodDto
{
    public int RegularDeposits { get; set; }
    public int PremierDeposits { get; set; }
    /// <summary>
    /// Only this property and JuniorDeposits carry explicit names in this type; the other counts
    /// follow the serializer's naming policy.
    /// </summary>
    [JsonPropertyName("stakeholderDeposits")]
    public int StakeholderDeposits { get; set; }
    public int LeftyDeposits { get; set; }
    public int PremierLeftyDeposits { get; set; }
    [JsonPropertyName("juniorDeposits")]
    public int JuniorDeposits { get; set; }
    /// <summary>
    /// Like Amount and Tax below, it is an int, so it holds whole numbers only.
    /// </summary>
    public int DepositsAmount { get; set; }
    /// <summary>Net sales excluding tax (closing report sheet rows 26–27, “（税抜）” column).</summary>
    public int AmountExcludingTax { get; set; }
    public int Tax { get; set; }
    public int Amount { get; set; }
}

public class ClosingReportPointsDto
{
    /// <summary>Bottom K: balance at end of yesterday (company−customer points per calendar day).</summary>
    [JsonPropertyName("yesterday")]
    public decimal Yesterday { get; set; }
    /// <summary>Bottom L: balance at end of selected day minus end of yesterday (signed).</summary>
    public decimal Change { get; set; }
    /// <summary>Bottom M: current aggregate running balance (not calendar day-specific), same as Customer Information.</summary>
    public decimal Remaining { get; set; }
}

/// <summary>Today / This month / This fiscal year card·cash·QR totals (closing report 入金 section).</summary>
public class ClosingReportDepositsSectionDto
{
    /// <summary>
    /// Each payment method carries its own three-period totals; no combined total across methods is
    /// stored here.
    /// </summary>
    public ClosingReportDepositMethodTotalsDto Cash { get; set; } = new();
    public ClosingReportDepositMethodTotalsDto Credit { get; set; } = new();
    public ClosingReportDepositMethodTotalsDto QrCode { get; set; } = new();
}

public class ClosingReportDepositMethodTotalsDto
{
    public decimal Today { get; set; }
    public decimal ThisMonth { get; set; }
    public decimal ThisFiscalYear { get; set; }
}
