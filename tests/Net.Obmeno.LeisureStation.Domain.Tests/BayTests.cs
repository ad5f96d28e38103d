/*
 * xUnit tests for the Bay entity's session lifecycle: ball counting and clearing at checkout,
 * session reset, overtime, current-usage status, check-in pending usages, temporary-hold
 * permission, patch updates, bay swaps, start requests and the IC card response. Most tests set up
 * a Bay with an object initializer, call one domain method, then compare a group of properties as
 * a single tuple, so one Assert.Equal covers a whole field group. The temporary-hold test also
 * requires the Bay method and BayTemporaryHoldRules to return the same result and message. The
 * label test fixes the Japanese text of each enum value in declaration order.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Extensions;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;
using Net.Obmeno.LeisureStation.Domain.Rules;
using Net.Obmeno.LeisureStation.Domain.Views;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class BayTests
{
    [Fact]
    public void Checkout_counts_accumulated_and_launched_balls_then_clears_them()
    {
        // The checkout total adds the accumulated count and the current launched count: 50 + 20 =
        // 70.
        var bay = new Bay { BallLaunchedAccumulated = 50, BallLaunched = 20 };
        Assert.Equal(70, bay.GetTotalBallLaunchedForCheckout());

        // After clearing, both counters are null and the total reads 0, so a null counter counts
        // as zero rather than failing.
        bay.ClearBallLaunchedSessionForCheckout();
        Assert.Equal((null, null, 0), (bay.BallLaunchedAccumulated, bay.BallLaunched, bay.GetTotalBallLaunchedForCheckout()));
    }

    [Fact]
    public void Resetting_the_session_clears_the_member_and_order_snapshot()
    {
        // Every session field is filled so the reset can be seen to clear each one, while Number
        // and Note stand for data that must survive the reset.
        var bay = new Bay
        {
            Number = 7, OrderId = 3, MemberId = 4, BallBooking = 100, UsageSetMinute = 60, StartAt = DateTime.Now,
            EndAt = DateTime.Now, ProductType = BayRankProductType.BallRental, IsVisitor = true, Note = "kept",
        };
        bay.ResetOperationalSession();

        // The whole session snapshot clears: the nullable fields become null and IsVisitor becomes
        // false.
        Assert.Equal((null, null, null, null, null, null, null, false), (bay.OrderId, bay.MemberId, bay.BallBooking, bay.UsageSetMinute,
            bay.StartAt, bay.EndAt, bay.ProductType, bay.IsVisitor));
        Assert.Equal((7, "kept"), (bay.Number, bay.Note));
    }

    [Fact]
    public void A_bay_is_over_time_once_its_set_minutes_have_passed()
    {
        // Started 90 minutes ago with 60 set minutes gives 90 − 60 = 30 overtime minutes; the
        // range 30 to 31 allows for a minute boundary passing between setup and the read, since
        // both use DateTime.Now.
        var bay = new Bay { StartAt = DateTime.Now.AddMinutes(-90), UsageSetMinute = 60 };
        Assert.InRange(bay.OvertimeElapsedMinutes, 30, 31);
        Assert.True(bay.IsOverTime);

        // Within the set time, overtime stays at 0 instead of going negative.
        var inTime = new Bay { StartAt = DateTime.Now.AddMinutes(-30), UsageSetMinute = 60 };
        Assert.Equal((0, false), (inTime.OvertimeElapsedMinutes, inTime.IsOverTime));

        // Without StartAt there is nothing to measure from, so the bay is neither over time nor
        // counting overtime minutes.
        var notStarted = new Bay { UsageSetMinute = 60 };
        Assert.Equal((0, false), (notStarted.OvertimeElapsedMinutes, notStarted.IsOverTime));
    }

    [Theory]
    [InlineData(BayStatusType.InUse, true)]
    [InlineData(BayStatusType.WaitingToExit, true)]
    [InlineData(BayStatusType.WaitingToStart, true)]
    [InlineData(BayStatusType.Available, false)]
    [InlineData(BayStatusType.Reserved, false)]
    public void A_bay_has_a_current_usage_while_it_is_being_used(BayStatusType status, bool expected)
    {
        // Of the statuses tried, only InUse, WaitingToExit and WaitingToStart count as a current
        // usage; Available and Reserved do not.
        Assert.Equal(expected, new Bay { Status = status }.HasCurrentBayUsage);
    }

    [Fact]
    public void A_check_in_pending_usage_copies_the_pending_fields_and_completes()
    {
        // A fixed start time keeps the copied reservation times comparable to exact values.
        var start = new DateTime(2025, 4, 11, 10, 0, 0);
        var bay = new Bay
        {
            Id = 3, MemberId = 4, PendingIcCardNumber = "IC9", PendingBayUsageType = BayUsageType.CheckInSchool,
            ProductType = BayRankProductType.TimeRental, UsageSetMinute = 60, BallBooking = 80, BallLaunched = 5,
            ScheduledStartAt = start, ScheduledEndAt = start.AddHours(1), PendingOrderId = 77, IsVisitor = true, Note = "n",
        };

        // The usage takes the bay's Id, member and Pending* fields, turns UsageSetMinute into
        // MinuteBooking and ScheduledStartAt/ScheduledEndAt into ReservedStartAt/ReservedEndAt,
        // and starts in CheckInPending.
        BayUsage usage = bay.CreateCheckInPendingUsage();

        Assert.Equal((3, 4, "IC9", BayUsageStatus.CheckInPending, BayUsageType.CheckInSchool, BayRankProductType.TimeRental),
            (usage.BayId, usage.MemberId, usage.IcCardNumber, usage.Status, usage.Type, usage.ProductType));
        Assert.Equal((60, 80, 5, start, start.AddHours(1), 77, true, "n"),
            (usage.MinuteBooking, usage.BallBooking, usage.BallLaunched, usage.ReservedStartAt, usage.ReservedEndAt, usage.OrderId, usage.IsVisitor, usage.Note));

        // Complete moves the usage to Completed and records the given time as UsageEnd.
        usage.Complete(start.AddHours(2));
        Assert.Equal((BayUsageStatus.Completed, start.AddHours(2)), (usage.Status, usage.UsageEnd));
    }

    [Theory]
    [InlineData(BayStatusType.TemporaryHold, 5, 7, false)]
    [InlineData(BayStatusType.TemporaryHold, 5, 5, true)]
    [InlineData(BayStatusType.TemporaryHold, 5, null, false)]
    [InlineData(BayStatusType.TemporaryHold, null, 7, true)]
    [InlineData(BayStatusType.InUse, 5, 7, true)]
    public void A_temporary_hold_can_only_be_updated_from_its_own_terminal(BayStatusType status, int? holder, int? requester, bool allowed)
    {
        // CashTerminalId on the bay records which terminal holds it.
        var bay = new Bay { Status = status, CashTerminalId = holder };

        // Reading the rows: another terminal is refused, the holding terminal is allowed, a null
        // requester is refused, a hold with no terminal accepts any requester, and a non-hold
        // status ignores terminals altogether.
        Assert.Equal(allowed, bay.IsTemporaryHoldUpdateAllowed(requester, out string? message));
        // The entity method and the rules class must agree on both the result and the message
        // text.
        Assert.Equal(allowed, BayTemporaryHoldRules.IsUpdateAllowed(status, holder, requester, out string? ruled));
        Assert.Equal(message, ruled);
        // The message is null whenever the update is allowed.
        Assert.Equal(allowed ? null : "この打席は別の入出金端末で仮押さえ中です。仮押さえ中は、紐づく端末からのみ更新できます。", message);
    }

    [Fact]
    public void An_update_request_patches_the_bay_but_keeps_its_id()
    {
        var request = new BayUpdateRequest
        {
            Number = 12, Name = "12番", BayRankId = 2, FloorId = 1, AutoSetterUnitId = 6, Status = BayStatusType.ServiceSuspended,
            DominantArm = DominantArmType.Left, X = 1.5m, UsageSetMinute = 45, BallLaunchedAccumulated = 9, OrderId = 8,
            RelationCode = "R1", CashTerminalId = 3,
        };
        // Id 99 differs from anything in the request, so the test can show the patch leaves the
        // key alone.
        var bay = new Bay { Id = 99, Number = 1 };

        // The request is first turned into a patch; applying it overwrites every patched field,
        // Number 1 becoming 12, while Id stays 99.
        bay.ApplyUpdateFrom(request.ToBayPatch());

        Assert.Equal((99, 12, "12番", 2, 1, 6, BayStatusType.ServiceSuspended, DominantArmType.Left),
            (bay.Id, bay.Number, bay.Name, bay.BayRankId, bay.FloorId, bay.AutoSetterUnitId, bay.Status, bay.DominantArm));
        Assert.Equal((1.5m, 45, 9, 8, "R1", 3), (bay.X, bay.UsageSetMinute, bay.BallLaunchedAccumulated, bay.OrderId, bay.RelationCode, bay.CashTerminalId));
    }

    [Fact]
    public void Swapping_bays_moves_the_session_the_usages_and_the_ball_totals()
    {
        // The source bay carries a full in-use session so each moved field can be checked on both
        // sides.
        var from = new Bay
        {
            Id = 1, Status = BayStatusType.InUse, MemberId = 10, OrderId = 100, PendingOrderId = 1000, PendingIcCardNumber = "A",
            UsageSetMinute = 60, BallLaunchedAccumulated = 30, BallLaunched = 5, Note = "from",
            ReservedStartAt = new DateTime(2025, 4, 11, 9, 0, 0), ReservedEndAt = new DateTime(2025, 4, 11, 10, 0, 0),
            StartAt = new DateTime(2025, 4, 11, 9, 5, 0), EndAt = new DateTime(2025, 4, 11, 10, 5, 0),
        };
        var to = new Bay { Id = 2, Status = BayStatusType.Available, BallLaunchedAccumulated = 7 };
        var usageOnFrom = new BayUsage { BayId = 1 };
        var usageOnTo = new BayUsage { BayId = 2 };

        // SwapWith moves the whole session to the target and resets the source to Available, and
        // the two usages trade their BayId values.
        from.SwapWith(to, usageOnFrom, usageOnTo);

        Assert.Equal((BayStatusType.InUse, 10, 100, 1000, "A", 60, "from"),
            (to.Status, to.MemberId, to.OrderId, to.PendingOrderId, to.PendingIcCardNumber, to.UsageSetMinute, to.Note));
        Assert.Equal((BayStatusType.Available, (int?)null, (int?)null, (int?)null), (from.Status, from.MemberId, from.OrderId, from.PendingOrderId));
        Assert.Equal((new DateTime(2025, 4, 11, 9, 0, 0), new DateTime(2025, 4, 11, 10, 0, 0), new DateTime(2025, 4, 11, 9, 5, 0), new DateTime(2025, 4, 11, 10, 5, 0)),
            (to.ReservedStartAt, to.ReservedEndAt, to.StartAt, to.EndAt));
        Assert.Equal(((DateTime?)null, (DateTime?)null, (DateTime?)null, (DateTime?)null), (from.ReservedStartAt, from.ReservedEndAt, from.StartAt, from.EndAt));
        Assert.Equal((2, 1), (usageOnFrom.BayId, usageOnTo.BayId));
        // Each bay takes the other's accumulated plus launched count and has BallLaunched cleared:
        // the target gets 30 + 5 = 35, the source gets 7 + 0 = 7.
        Assert.Equal((35, (int?)null, 7, (int?)null), (to.BallLaunchedAccumulated, to.BallLaunched, from.BallLaunchedAccumulated, from.BallLaunched));

        // Swapping with a bay that has the same Id throws ArgumentException, even when both usages
        // are null.
        Assert.Throws<ArgumentException>(() => from.SwapWith(new Bay { Id = 1 }, null, null));
    }

    [Fact]
    public void Starting_to_wait_or_play_sets_the_status_and_falls_back_to_the_booked_minutes()
    {
        // The waiting request's MinuteBooking 60 becomes the bay's UsageSetMinute, and its OrderId
        // 5 replaces the pending order 77.
        var waiting = new StartWaitingRequest { MemberId = 4, MinuteBooking = 60, OrderId = 5, Type = BayUsageType.CheckInTraining };
        var bay = new Bay { PendingOrderId = 77 };
        waiting.ApplyToBay(bay);
        Assert.Equal((BayStatusType.WaitingToStart, 4, 60, 5, BayUsageType.CheckInTraining),
            (bay.Status, bay.MemberId, bay.UsageSetMinute, bay.PendingOrderId, bay.PendingBayUsageType));

        // With both present, UsageSetMinute 90 wins over MinuteBooking 60; the request carries no
        // MemberId, so the bay's member 4 is replaced with null.
        var inUse = new StartInUseRequest { MinuteBooking = 60, UsageSetMinute = 90 };
        inUse.ApplyToBay(bay);
        Assert.Equal((BayStatusType.InUse, (int?)null, 90), (bay.Status, bay.MemberId, bay.UsageSetMinute));
    }

    [Fact]
    public void Starting_without_an_order_id_keeps_the_pending_order_link()
    {
        // A request without an OrderId leaves PendingOrderId 77 in place instead of clearing it,
        // for both start requests.
        var waitingBay = new Bay { PendingOrderId = 77 };
        new StartWaitingRequest().ApplyToBay(waitingBay);
        Assert.Equal(77, waitingBay.PendingOrderId);

        var inUseBay = new Bay { PendingOrderId = 77 };
        new StartInUseRequest().ApplyToBay(inUseBay);
        Assert.Equal(77, inUseBay.PendingOrderId);

        // Once an OrderId is given, it replaces the pending link.
        new StartInUseRequest { OrderId = 5 }.ApplyToBay(inUseBay);
        Assert.Equal(5, inUseBay.PendingOrderId);
    }

    [Fact]
    public void The_ic_card_bay_response_carries_the_card_state()
    {
        var expiry = new DateTime(2026, 3, 31);
        // The bay supplies the identity, status and ball fields of the response.
        var bay = new Bay { Id = 3, Number = 12, MemberId = 4, IcCardId = 9, Status = BayStatusType.InUse, BallLaunchedAccumulated = 15 };

        // A supplied card adds its expiry date and validity flag.
        IcCardBayResponse withCard = IcCardBayResponse.FromBayAndIcCard(bay, new IcCard { SerialNumber = "S", ExpiryOn = expiry, IsValid = true });
        Assert.Equal((3, 12, 4, 9, BayStatusType.InUse, 15, expiry, true),
            (withCard.Id, withCard.Number, withCard.MemberId, withCard.IcCardId, withCard.Status, withCard.BallLaunchedAccumulated, withCard.IcCardExpiryOn, withCard.IcCardIsValid));

        // Without a card the expiry is null and validity reads false.
        IcCardBayResponse noCard = IcCardBayResponse.FromBayAndIcCard(bay, null);
        Assert.Equal(((DateTime?)null, false), (noCard.IcCardExpiryOn, noCard.IcCardIsValid));
    }

    [Fact]
    public void Enums_have_japanese_labels()
    {
        // Labels are compared in Enum.GetValues order, so reordering enum members changes the
        // expected list.
        Assert.Equal(["オープン待ち", "利用可能", "仮押さえ", "予約中", "開始待ち", "利用中", "退出待ち", "利用停止中"],
            Enum.GetValues<BayStatusType>().Select(s => s.ToJapaneseLabel()));
        Assert.Equal(["入場料", "打席時間貸", "ボール貸"], Enum.GetValues<BayRankProductType>().Select(t => t.ToJapaneseLabel()));
        // The cast value 2 gets its number as its label.
        Assert.Equal(["右", "左", "両方", "2"], new[] { DominantArmType.Right, DominantArmType.Left, DominantArmType.Both, (DominantArmType)2 }.Select(a => a.ToJapaneseLabel()));

        Assert.Equal(["予約", "入金待ち", "チェックイン待ち", "利用中", "利用終了", "利用禁止"],
            Enum.GetValues<BayUsageStatus>().Select(BayUsageView.GetStatusLabel));
        Assert.Equal(("レッスンチェックイン", "席変更"), (BayUsageView.GetTypeLabel(BayUsageType.CheckInTraining), BayUsageView.GetTypeLabel(BayUsageType.SeatChange)));
        // A null product type gives a null label rather than an empty string.
        Assert.Equal(("ボール貸", null), (BayUsageView.GetProductTypeLabel(BayRankProductType.BallRental), BayUsageView.GetProductTypeLabel(null)));
    }
}
