/*
 * Checks Member's birthdate, age and card-class helpers, how create and update requests map onto a
 * Member, and MemberBalance's bookkeeping of points, premium points, mileage, cage counts and
 * visits. The balance tests chain calls on one instance, so each assertion depends on the state
 * the earlier calls left. Usage-history validation is run through both the model and the rules
 * class to show that they agree.
 */
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Requests;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class MemberTests
{
    [Fact]
    public void A_member_turns_a_year_older_on_the_birthday()
    {
        // The birth parts are strings. The age rises only on the birthday itself, a day earlier it
        // is still 34, and a date before birth gives null.
        var member = new Member { Number = "1", BirthYear = "1990", BirthMonth = "03", BirthDay = "15" };

        Assert.Equal(34, member.GetAgeAsOf(new DateTime(2025, 3, 14)));
        Assert.Equal(35, member.GetAgeAsOf(new DateTime(2025, 3, 15)));
        Assert.Null(member.GetAgeAsOf(new DateTime(1989, 1, 1)));
        Assert.Equal(new DateTime(1990, 3, 15), member.GetBirthdate());

        // A day that does not exist in the month makes both the age and the birthdate null instead
        // of throwing.
        var impossible = new Member { Number = "2", BirthYear = "1990", BirthMonth = "02", BirthDay = "30" };
        Assert.Null(impossible.GetAgeAsOf(new DateTime(2025, 3, 15)));
        Assert.Null(impossible.GetBirthdate());
    }

    [Fact]
    public void A_birthdate_is_split_into_its_parts_and_cleared_by_null()
    {
        var member = new Member { Number = "1" };
        // The parts are stored without zero padding, as "7" and "4".
        member.SetBirthdateFromDateTime(new DateTime(2001, 7, 4));
        Assert.Equal(("2001", "7", "4"), (member.BirthYear, member.BirthMonth, member.BirthDay));

        member.SetBirthdateFromDateTime(null);
        Assert.Equal((null, null, null), (member.BirthYear, member.BirthMonth, member.BirthDay));
    }

    [Fact]
    public void The_card_class_comes_from_the_oldest_membership()
    {
        // The membership with the lowest Id wins regardless of list order, and its category name
        // is trimmed.
        var member = new Member
        {
            Number = "1",
            Memberships =
            [
                new Membership { Id = 2, MembershipCategoryId = 3, MembershipCategory = new MembershipCategory { Name = "Silver" } },
                new Membership { Id = 1, MembershipCategoryId = 5, MembershipCategory = new MembershipCategory { Name = " Gold " } },
            ],
        };
        Assert.Equal((5, "Gold"), (member.GetCardClassId(), member.GetMembershipCategoryName()));

        // Without memberships, the class id falls back to 1 and the name is null.
        var none = new Member { Number = "2" };
        Assert.Equal((1, (string?)null), (none.GetCardClassId(), none.GetMembershipCategoryName()));
    }

    [Fact]
    public void A_create_request_builds_a_trimmed_member_with_its_contacts()
    {
        var request = new MemberCreateRequest
        {
            Name = "Taro",
            Email = " taro@example.com ",
            BirthYear = " 1990 ",
            Note = "  ",
            IcCardNumber = " 0123 ",
            Addresses = [new MemberAddressRequest { ZipCode = "1000001", Prefecture = "東京都", City = " 千代田区 ", Town = "千代田" }],
            Phones = [new MemberPhoneRequest { Number = " " }, new MemberPhoneRequest { Number = " 03-1111-2222 " }],
            Emails = [new MemberEmailRequest { Address = " taro@example.com " }],
        };

        // The number and the other text values are trimmed, and a blank note becomes null.
        Member member = request.ToMember(" 0000123 ");

        Assert.Equal(("0000123", "taro@example.com", "1990", (string?)null, "0123"),
            (member.Number, member.Email, member.BirthYear, member.Note, member.IcCardNumber));
        // The top-level address fields come from the address list, and the phone number comes from
        // the first non-blank phone, skipping the " " entry.
        Assert.Equal(("1000001", "東京都", "千代田区", "千代田", "03-1111-2222"),
            (member.ZipCode, member.Prefecture, member.City, member.Town, member.PhoneNumber));
        Assert.Single(member.Addresses);
        // The blank phone stays in the list, trimmed to an empty string.
        Assert.Equal(["", "03-1111-2222"], member.Phones.Select(p => p.Number));
        Assert.Equal("taro@example.com", Assert.Single(member.Emails).Address);

        // A City and PhoneNumber set on the request itself win over the lists. The zip code,
        // absent on the request, still comes from the address.
        Member own = new MemberCreateRequest { City = "横浜市", PhoneNumber = "045", Addresses = request.Addresses, Phones = request.Phones }.ToMember("1");
        Assert.Equal(("横浜市", "1000001", "045"), (own.City, own.ZipCode, own.PhoneNumber));
    }

    [Fact]
    public void A_member_request_rejects_a_malformed_email()
    {
        // Validate is the request tests' helper, which returns the collected error messages.
        Assert.Contains("メールアドレスの形式が正しくありません。", RequestValidationTests.Validate(new MemberCreateRequest { Email = "bad" }));
        Assert.Empty(RequestValidationTests.Validate(new MemberCreateRequest { Email = "ok@example.com" }));
    }

    [Fact]
    public void Updating_a_member_keeps_what_is_managed_elsewhere()
    {
        var card = new IcCard { SerialNumber = "S1" };
        var memberships = new List<Membership> { new() { Id = 1, MembershipCategoryId = 2 } };
        var existing = new Member { Id = 42, Number = "0000042", Password = "hash", IcCard = card, Memberships = memberships, Name = "Old" };

        // Id, number, password, IC card and memberships survive the update, the last two as the
        // same instances.
        Member updated = new MemberUpdateRequest { Name = "New", City = "大阪市" }.ApplyTo(existing);

        Assert.Equal((42, "0000042", "hash", "New", "大阪市"), (updated.Id, updated.Number, updated.Password, updated.Name, updated.City));
        Assert.Same(card, updated.IcCard);
        Assert.Same(memberships, updated.Memberships);
    }

    [Fact]
    public void Copying_updatable_fields_keeps_the_number_when_the_source_has_none()
    {
        var target = new Member { Number = "0000001", Name = "Old" };
        // A blank source number leaves the target's number alone, while the other fields are
        // copied.
        target.CopyUpdatableFieldsFrom(new Member { Number = " ", Name = "New", Town = "千代田" });
        Assert.Equal(("0000001", "New", "千代田"), (target.Number, target.Name, target.Town));

        // A non-blank source number is trimmed and replaces the target's number.
        target.CopyUpdatableFieldsFrom(new Member { Number = " 0000002 " });
        Assert.Equal("0000002", target.Number);
    }

    [Fact]
    public void Settling_a_paid_order_takes_premium_first_then_points()
    {
        var balance = new MemberBalance { RemainingPoint = 1000, RemainingPremiumPoint = 300 };

        // 500 takes all 300 premium points first, then 200 of the 1000 points. The pair returned
        // is (premium, point), and usage grows by 500.
        Assert.Equal((300m, 200m), balance.ApplyPaidOrderSettlement(500));
        Assert.Equal((800m, 0m, 500m), (balance.RemainingPoint, balance.RemainingPremiumPoint, balance.UsageAmount));

        // A zero amount settles nothing and leaves the state unchanged.
        Assert.Equal((0m, 0m), balance.ApplyPaidOrderSettlement(0));
        Assert.Equal((800m, 0m, 500m), (balance.RemainingPoint, balance.RemainingPremiumPoint, balance.UsageAmount));

        var order = new Order();
        // With premium already at 0, all 300 comes from points (800 → 500), and the split is
        // written onto the order.
        Assert.Equal((0m, 300m), balance.ApplyPaidOrderSettlementAndRecordOnOrder(order, 300));
        Assert.Equal((0m, 300m), (order.UsedPremiumPoint, order.UsedPoint));
        Assert.Equal(500m, balance.RemainingPoint);
    }

    [Fact]
    public void Restoring_a_settlement_never_takes_usage_below_zero()
    {
        var balance = new MemberBalance { RemainingPoint = 100, RemainingPremiumPoint = 10, UsageAmount = 50 };
        // Points 100 + 200 and premium 10 + 30 are restored, while usage 50 − 80 stops at 0. The
        // total remaining adds point and premium: 300 + 40.
        balance.RestorePaidOrderSettlement(200, 30, 80);
        Assert.Equal((300m, 40m, 0m), (balance.RemainingPoint, balance.RemainingPremiumPoint, balance.UsageAmount));
        Assert.Equal(340m, balance.TotalRemainingPoint);
    }

    [Fact]
    public void A_deposit_adds_to_the_balance_and_its_refund_takes_it_back_within_floors()
    {
        var balance = new MemberBalance { RemainingPoint = 100, RemainingPremiumPoint = 10, Mileage = 5, ServiceCageCount = 1 };
        // Each counter grows by its argument: 100 + 1000, 10 + 200, 5 + 30, 1 + 2.
        balance.AddFromDepositPayment(1000, 200, 30, 2);
        Assert.Equal((1100m, 210m, 35, 3), (balance.RemainingPoint, balance.RemainingPremiumPoint, balance.Mileage, balance.ServiceCageCount));

        // This refund would push premium, mileage and cage count below zero, so each stops at 0,
        // and the point balance stays at 1100.
        balance.SubtractFromDepositRefund(500, 50, 9, 0);
        Assert.Equal((1100m, 0m, 0, 0), (balance.RemainingPoint, balance.RemainingPremiumPoint, balance.Mileage, balance.ServiceCageCount));

        // A point refund of 600 lowers points from 1100 to 500.
        balance.SubtractFromDepositRefund(0, 0, 0, 600);
        Assert.Equal(500m, balance.RemainingPoint);

        // Revoking 700 order points has no floor: 500 − 700 = −200, and usage stays at 0.
        balance.SubtractRemainingForRevokedOrderPoints(700);
        Assert.Equal((-200m, 0m), (balance.RemainingPoint, balance.UsageAmount));
    }

    [Fact]
    public void A_visit_is_counted_once_a_day()
    {
        var balance = new MemberBalance();
        // Only the date part of the visit time is kept in LastVisitOn.
        balance.Visit(new DateTime(2025, 4, 1, 9, 30, 0));
        Assert.Equal((1, new DateTime(2025, 4, 1)), (balance.VisitCount, balance.LastVisitOn));

        // A second visit on the same day is not counted again.
        balance.Visit(new DateTime(2025, 4, 1, 18, 0, 0));
        Assert.Equal(1, balance.VisitCount);

        balance.Visit(new DateTime(2025, 4, 2, 8, 0, 0));
        Assert.Equal((2, new DateTime(2025, 4, 2)), (balance.VisitCount, balance.LastVisitOn));
    }

    [Fact]
    public void Usage_history_validation_names_what_is_wrong()
    {
        var good = new MemberUsageHistory { MemberId = 1, HistoryType = Enums.MemberUsageHistoryType.Entry };
        // Each case pairs a history with the expected result and message, and the messages are
        // compared verbatim.
        var cases = new (MemberUsageHistory? History, bool Valid, string? Message)[]
        {
            (null, false, "会員利用履歴が指定されていません。"),
            (new MemberUsageHistory { MemberId = 0 }, false, "会員IDが不正です。"),
            (new MemberUsageHistory { MemberId = 1, HistoryType = (Enums.MemberUsageHistoryType)99 }, false, "会員利用履歴種別が不正です。"),
            (good, true, null),
        };

        foreach (var (history, valid, message) in cases)
        {
            // The model's TryValidate and the rules class must give the same result and message
            // for every case.
            Assert.Equal(valid, MemberUsageHistory.TryValidate(history, out string? modelMessage));
            Assert.Equal(message, modelMessage);
            Assert.Equal(valid, Rules.MemberUsageHistoryRules.TryValidate(history, out string? ruleMessage));
            Assert.Equal(message, ruleMessage);
        }
    }
}
