/*
 * Tests for cash terminal validation, the denomination counts held in CashTerminalBalance, delta
 * text, copying, update requests, operation-history validation, terminal closings and denomination
 * responses. Counts uses reflection to collect each public int property ending in Count or
 * CountInCashBox, so the tests follow the denomination set without naming every property.
 * WithDistinctCounts gives each count a different value, so a skipped or swapped property shows up
 * as a mismatch instead of matching by chance.
 */
using System.Reflection;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;
using Net.Obmeno.LeisureStation.Domain.Responses;
using Net.Obmeno.LeisureStation.Domain.Rules;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class CashTerminalTests
{
    /// <summary>The 20 denomination counts of a balance-like object, by property name.</summary>
    private static Dictionary<string, int> Counts(object source) =>
        source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.PropertyType == typeof(int) && (p.Name.EndsWith("Count") || p.Name.EndsWith("CountInCashBox")))
            .ToDictionary(p => p.Name, p => (int)p.GetValue(source)!);

    /// <summary>Gives each denomination count of <paramref name="target"/> its own value: 1, 2, 3, ...</summary>
    private static T WithDistinctCounts<T>(T target)
    {
        // Starting at 0 and pre-incrementing gives the first count 1, so no count is left at the
        // default 0.
        int value = 0;
        // Names are sorted so the numbering is the same on every run.
        foreach (string name in Counts(target!).Keys.Order())
        {
            typeof(T).GetProperty(name)!.SetValue(target, ++value);
        }

        return target;
    }

    /// <summary>
    /// The request gets distinct counts so mapping tests can compare them field by field.
    /// </summary>
    private static CashTerminalUpdateWithOperationHistoryRequest UpdateRequest() =>
        WithDistinctCounts(new CashTerminalUpdateWithOperationHistoryRequest { Name = "Front", Address = "1F", FacilityId = 2, OperationType = "Audit" });

    [Fact]
    public void A_cash_terminal_needs_a_name_and_non_negative_counts()
    {
        // A null terminal fails before any field is read.
        Assert.False(CashTerminal.TryValidate(null, out string? message));
        Assert.Equal("入出金端末が指定されていません。", message);

        Assert.False(CashTerminal.TryValidate(new CashTerminal { Name = " " }, out message));
        Assert.Equal("名称は必須です。", message);

        // Each count is set to −1 on its own balance, so every denomination's check is exercised
        // separately.
        foreach (string name in Counts(new CashTerminalBalance()).Keys)
        {
            var balance = new CashTerminalBalance();
            typeof(CashTerminalBalance).GetProperty(name)!.SetValue(balance, -1);
            Assert.False(CashTerminal.TryValidate(new CashTerminal { Name = "Front", Balance = balance }, out message));
            Assert.Equal("金種別の枚数は 0 以上である必要があります。", message);
        }

        // A terminal with no balance, or with non-negative counts, passes with a null message.
        Assert.True(CashTerminal.TryValidate(new CashTerminal { Name = "Front" }, out message));
        Assert.Null(message);
        Assert.True(CashTerminal.TryValidate(new CashTerminal { Name = "Front", Balance = new CashTerminalBalance { OneYenCoinCount = 3 } }, out _));
    }

    [Fact]
    public void The_held_cash_is_the_storage_counts_times_their_face_values()
    {
        var balance = new CashTerminalBalance
        {
            OneYenCoinCount = 1, FiveYenCoinCount = 1, TenYenCoinCount = 1, FiftyYenCoinCount = 1, HundredYenCoinCount = 1,
            FiveHundredYenCoinCount = 1, ThousandYenBillCount = 1, TwoThousandYenBillCount = 1, FiveThousandYenBillCount = 1,
            TenThousandYenBillCount = 2, TenThousandYenBillCountInCashBox = 5, OneYenCoinCountInCashBox = 7,
        };

        // Only storage counts add up: 1 + 5 + 10 + 50 + 100 + 500 + 1000 + 2000 + 5000 + 2 × 10000
        // = 28666; the cash-box counts would add 50007 more.
        Assert.Equal(28666L, balance.SumHeldCashYen());
    }

    [Fact]
    public void The_delta_content_lists_each_changed_denomination()
    {
        var balance = new CashTerminalBalance { ThousandYenBillCount = 5, FiveYenCoinCount = 2, OneYenCoinCountInCashBox = 3 };
        // The snapshot copies the counts, so later edits to the balance change the delta but not
        // the snapshot.
        CashTerminalBalance before = balance.SnapshotCounts();
        Assert.Equal("計0円", balance.BuildDeltaContent(before));

        balance.ThousandYenBillCount -= 2;
        balance.FiveYenCoinCount += 1;
        // Two fewer 1000-yen bills and one more 5-yen coin give −2000 + 5 = −1995, followed by one
        // entry per changed denomination.
        Assert.Equal("計-1995円（1000円x-2枚,5円x1枚）", balance.BuildDeltaContent(before));
    }

    [Fact]
    public void Copying_a_balance_copies_all_twenty_counts()
    {
        CashTerminalBalance source = WithDistinctCounts(new CashTerminalBalance());
        var copy = new CashTerminalBalance();
        copy.CopyFrom(source);

        // Twenty counts means ten denominations in storage and ten in the cash box.
        Assert.Equal(20, Counts(copy).Count);
        Assert.Equal(Counts(source), Counts(copy));
    }

    [Fact]
    public void An_update_request_carries_its_counts_onto_the_balance_and_a_new_terminal()
    {
        CashTerminalUpdateWithOperationHistoryRequest request = UpdateRequest();
        // Counts from 1 upward are all non-negative; setting one to −1 later flips the check.
        Assert.True(request.AreCountsNonNegative());

        var balance = new CashTerminalBalance();
        request.ApplyTo(balance);
        Assert.Equal(Counts(request), Counts(balance));

        // A new terminal takes the name, address and facility and gets a balance filled with the
        // request's counts.
        CashTerminal terminal = request.ToCashTerminal();
        Assert.Equal(("Front", "1F", 2), (terminal.Name, terminal.Address, terminal.FacilityId));
        Assert.Equal(Counts(request), Counts(terminal.Balance!));

        request.TenThousandYenBillCountInCashBox = -1;
        Assert.False(request.AreCountsNonNegative());
    }

    [Fact]
    public void An_update_request_with_a_negative_count_reports_the_field_name()
    {
        CashTerminalUpdateWithOperationHistoryRequest request = UpdateRequest();
        request.OneYenCoinCount = -1;

        // The message names the offending field, and only that one field is reported.
        Assert.Equal(["1円硬貨枚数は0以上を指定してください"], RequestValidationTests.Validate(request));
    }

    [Fact]
    public void An_operation_history_needs_a_defined_operation_type()
    {
        // Each row holds the expected validity and message for a null history, an undefined
        // operation type and a defined one.
        var cases = new (CashTerminalOperationHistory? History, bool Valid, string? Message)[]
        {
            (null, false, "操作履歴が指定されていません。"),
            (new CashTerminalOperationHistory { OperationType = (CashTerminalOperationType)99 }, false, "操作種別が無効です。"),
            (new CashTerminalOperationHistory { OperationType = CashTerminalOperationType.Payment }, true, null),
        };

        foreach (var (history, valid, message) in cases)
        {
            // The static model check, the rules class and the instance method must all return the
            // same result and message.
            Assert.Equal(valid, CashTerminalOperationHistory.TryValidateForCreate(history, out string? modelMessage));
            Assert.Equal(message, modelMessage);
            Assert.Equal(valid, CashTerminalOperationHistoryRules.TryValidateForCreate(history, out string? ruleMessage));
            Assert.Equal(message, ruleMessage);
            if (history is not null)
            {
                Assert.Equal(valid, history.TryValidateForCreate(out string? instanceMessage));
                Assert.Equal(message, instanceMessage);
            }
        }
    }

    [Fact]
    public void A_terminal_closing_takes_its_balance_from_the_counts_and_computes_the_discrepancy()
    {
        // Balance = 1 is given on purpose: with counts present the balance is recomputed from
        // them.
        var request = new CashTerminalClosingWriteRequest
        {
            CashTerminalId = 4, Balance = 1, TenThousandYenBillCount = 6, ThousandYenBillCount = 3, HundredYenCoinCount = 5,
            LoanAmount = 50000, ChargeAmount = 1000, DepositAmount = 12000,
        };
        CashTerminalClosing closing = request.ToEntity();
        // Counts give 6 × 10000 + 3 × 1000 + 5 × 100 = 63500; the discrepancy is 63500 − 50000 −
        // 1000 − 12000 = 500.
        Assert.Equal((4, 63500m, 500m), (closing.CashTerminalId, closing.Balance, closing.DiscrepancyAmount));

        CashTerminalClosing uncounted = new CashTerminalClosingWriteRequest { Balance = 60000, LoanAmount = 50000, ChargeAmount = 1000, DepositAmount = 12000 }.ToEntity();
        // With no counts the given balance is kept: 60000 − 50000 − 1000 − 12000 = −3000.
        Assert.Equal((60000m, -3000m), (uncounted.Balance, uncounted.DiscrepancyAmount));

        CashTerminalClosing noCharge = new CashTerminalClosingWriteRequest { Balance = 60000, LoanAmount = 50000 }.ToEntity();
        // Missing charge and deposit amounts count as zero: 60000 − 50000 = 10000.
        Assert.Equal(10000m, noCharge.DiscrepancyAmount);

        // −2000 + 14000 = 12000.
        Assert.Equal(12000m, CashTerminalClosing.ComputeDepositAmount(-2000, 14000));
    }

    [Fact]
    public void Denomination_responses_read_the_storage_or_the_cash_box()
    {
        CashTerminalBalance all = WithDistinctCounts(new CashTerminalBalance());
        Dictionary<string, int> counts = Counts(all);
        // The storage response takes the counts without the InCashBox suffix.
        Assert.Equal(counts.Where(c => !c.Key.EndsWith("InCashBox")).ToDictionary(), Counts(CashTerminalDenominationCountsResponse.FromStorage(all)));
        // The cash-box response maps each InCashBox count onto the plain storage property name.
        Assert.Equal(counts.Where(c => c.Key.EndsWith("InCashBox")).ToDictionary(c => c.Key[..^"InCashBox".Length], c => c.Value),
            Counts(CashTerminalDenominationCountsResponse.FromCashBox(all)));
    }
}
