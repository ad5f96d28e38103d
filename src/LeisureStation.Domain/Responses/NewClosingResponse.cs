namespace Net.Obmeno.LeisureStation.Domain.Responses;

public sealed record NewClosingResponse
{
    private readonly DateTime executedAt;
    private readonly DateOnly? closingOn;
    private readonly int closingType;
    private readonly int? facilityId;
    private readonly int? cashTerminalId;
    private readonly int? staffId;
    private readonly string? weather;
    private readonly decimal? maxTemperature;
    private readonly decimal? minTemperature;
    private readonly decimal balance;
    private readonly decimal loanAmount;
    private readonly decimal? allAmount;
    private readonly decimal? creditAmount;
    private readonly decimal? cashAmount;
    private readonly decimal? onAccountAmount;
    private readonly decimal? giftCertificateAmount;
    private readonly decimal? changeFundReserve;
    private readonly decimal? replenishment;
    private readonly decimal? cashInventory;
    private readonly decimal? balanceDiscrepancy;
    private readonly int totalSalesAmount;
    private readonly int totalTaxAmount;
    private readonly CashTerminalDenominationCountsResponse storageDenominationCounts = new CashTerminalDenominationCountsResponse();
    private readonly CashTerminalDenominationCountsResponse cashBoxDenominationCounts = new CashTerminalDenominationCountsResponse();
    private readonly int memberCount;
    private readonly decimal? premiumPointBalance;
    private readonly decimal? pointBalance;
    private readonly decimal? mileagePointBalance;
    private readonly int ballLaunched;
    private readonly int approachMemberCount;
    private readonly DateTime? createdAt;
    private readonly DateTime? updatedAt;

    public DateTime ExecutedAt
    {
        get => executedAt;
        init => executedAt = value;
    }

    public DateOnly? ClosingOn
    {
        get => closingOn;
        init => closingOn = value;
    }

    public int ClosingType
    {
        get => closingType;
        init => closingType = value;
    }

    public int? FacilityId
    {
        get => facilityId;
        init => facilityId = value;
    }

    public int? CashTerminalId
    {
        get => cashTerminalId;
        init => cashTerminalId = value;
    }

    public int? StaffId
    {
        get => staffId;
        init => staffId = value;
    }

    public string? Weather
    {
        get => weather;
        init => weather = value;
    }

    public decimal? MaxTemperature
    {
        get => maxTemperature;
        init => maxTemperature = value;
    }

    public decimal? MinTemperature
    {
        get => minTemperature;
        init => minTemperature = value;
    }

    public decimal Balance
    {
        get => balance;
        init => balance = value;
    }

    public decimal LoanAmount
    {
        get => loanAmount;
        init => loanAmount = value;
    }

    public decimal? AllAmount
    {
        get => allAmount;
        init => allAmount = value;
    }

    public decimal? CreditAmount
    {
        get => creditAmount;
        init => creditAmount = value;
    }

    public decimal? CashAmount
    {
        get => cashAmount;
        init => cashAmount = value;
    }

    public decimal? OnAccountAmount
    {
        get => onAccountAmount;
        init => onAccountAmount = value;
    }

    public decimal? GiftCertificateAmount
    {
        get => giftCertificateAmount;
        init => giftCertificateAmount = value;
    }

    public decimal? ChangeFundReserve
    {
        get => changeFundReserve;
        init => changeFundReserve = value;
    }

    public decimal? Replenishment
    {
        get => replenishment;
        init => replenishment = value;
    }

    public decimal? CashInventory
    {
        get => cashInventory;
        init => cashInventory = value;
    }

    public decimal? BalanceDiscrepancy
    {
        get => balanceDiscrepancy;
        init => balanceDiscrepancy = value;
    }

    public int TotalSalesAmount
    {
        get => totalSalesAmount;
        init => totalSalesAmount = value;
    }

    public int TotalTaxAmount
    {
        get => totalTaxAmount;
        init => totalTaxAmount = value;
    }

    public CashTerminalDenominationCountsResponse StorageDenominationCounts
    {
        get => storageDenominationCounts;
        init => storageDenominationCounts = value;
    }

    public CashTerminalDenominationCountsResponse CashBoxDenominationCounts
    {
        get => cashBoxDenominationCounts;
        init => cashBoxDenominationCounts = value;
    }

    public int MemberCount
    {
        get => memberCount;
        init => memberCount = value;
    }

    public decimal? PremiumPointBalance
    {
        get => premiumPointBalance;
        init => premiumPointBalance = value;
    }

    public decimal? PointBalance
    {
        get => pointBalance;
        init => pointBalance = value;
    }

    public decimal? MileagePointBalance
    {
        get => mileagePointBalance;
        init => mileagePointBalance = value;
    }

    public int BallLaunched
    {
        get => ballLaunched;
        init => ballLaunched = value;
    }

    public int ApproachMemberCount
    {
        get => approachMemberCount;
        init => approachMemberCount = value;
    }

    public DateTime? CreatedAt
    {
        get => createdAt;
        init => createdAt = value;
    }

    public DateTime? UpdatedAt
    {
        get => updatedAt;
        init => updatedAt = value;
    }

    public static NewClosingResponse CreateDefaults(DateTime executedAtUtc)
    {
        return new NewClosingResponse
        {
            ExecutedAt = executedAtUtc,
            ClosingOn = null,
            ClosingType = 0,
            FacilityId = null,
            CashTerminalId = null,
            StaffId = null,
            Weather = null,
            MaxTemperature = null,
            MinTemperature = null,
            Balance = 0m,
            LoanAmount = 0m,
            AllAmount = null,
            CreditAmount = null,
            CashAmount = null,
            OnAccountAmount = null,
            GiftCertificateAmount = null,
            ChangeFundReserve = null,
            Replenishment = null,
            CashInventory = null,
            BalanceDiscrepancy = null,
            TotalSalesAmount = 0,
            TotalTaxAmount = 0,
            StorageDenominationCounts = new CashTerminalDenominationCountsResponse(),
            CashBoxDenominationCounts = new CashTerminalDenominationCountsResponse(),
            MemberCount = 0,
            PremiumPointBalance = null,
            PointBalance = null,
            MileagePointBalance = null,
            BallLaunched = 0,
            ApproachMemberCount = 0,
            CreatedAt = null,
            UpdatedAt = null
        };
    }
}
