/*
 * Tests for calendar day updates, calendar search validity, reading postal-code CSV rows into
 * ZipCode, zip code normalisation, lesson cost and request validation messages. The zip tests
 * share ZipRow, which builds a 13-field row with the code in the third field and two trailing
 * flags that can vary. Validation messages are read through the shared
 * RequestValidationTests.Validate helper.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using Net.Obmeno.LeisureStation.Domain.Queries;
using Net.Obmeno.LeisureStation.Domain.Requests;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class CalendarAndLookupTests
{
    [Fact]
    public void Updating_a_calendar_day_keeps_its_id_and_date()
    {
        // The source carries a different Id and Date so the test can show both stay at the
        // target's values while DayType, Title and OpenTime are copied.
        var day = new Calendar { Id = 3, Date = new DateTime(2025, 5, 5), DayType = DayType.Regular, Title = "old" };
        day.CopyUpdatableFieldsFrom(new Calendar { Id = 9, Date = new DateTime(2030, 1, 1), DayType = DayType.Holiday, Title = "こどもの日", OpenTime = TimeSpan.FromHours(7) });

        Assert.Equal((3, new DateTime(2025, 5, 5), DayType.Holiday, "こどもの日", TimeSpan.FromHours(7)), (day.Id, day.Date, day.DayType, day.Title, day.OpenTime));
    }

    [Theory]
    [InlineData(true, false, false, true, true)]
    [InlineData(false, true, true, true, false)]
    [InlineData(false, true, false, false, false)]
    [InlineData(false, false, true, false, false)]
    [InlineData(true, true, true, false, false)]
    [InlineData(false, false, false, true, false)]
    public void A_calendar_search_takes_a_single_date_or_a_whole_range(bool date, bool start, bool end, bool valid, bool single)
    {
        // Rows: a Date alone is valid and single; StartDate plus EndDate is valid as a range; one
        // range bound alone is invalid; a Date combined with a range is invalid; nothing set is
        // invalid.
        var query = new CalendarSearchQuery
        {
            Date = date ? new DateTime(2025, 5, 5) : null,
            StartDate = start ? new DateTime(2025, 5, 1) : null,
            EndDate = end ? new DateTime(2025, 5, 31) : null,
        };

        Assert.Equal((valid, single), (query.IsValid, query.HasSingleDate));
    }

    /// <summary>
    /// Some fields are wrapped in double quotes to check that the reader strips them; the two flags
    /// sit at indexes 11 and 12.
    /// </summary>
    private static string[] ZipRow(string zip, string chomeFlag = "0", string multiTownFlag = "0") =>
        ["13101", "100  ", zip, "\"トウキョウト\"", "チヨダク", "\"チヨダ\"", "\"東京都\"", "千代田区", "\"千代田\"", "0", "0", chomeFlag, multiTownFlag];

    [Fact]
    public void A_zip_code_row_is_read_from_the_postal_csv()
    {
        // Quotes are stripped from the code as well as from the kana and kanji fields.
        ZipCode? row = ZipCode.FromCsvFields(ZipRow("\"1000001\""));
        Assert.NotNull(row);
        Assert.Equal(("1000001", "東京都", "千代田区", "千代田", "トウキョウト", "チヨダク", "チヨダ"),
            (row.Code, row.Prefecture, row.City, row.Town, row.PrefectureKana, row.CityKana, row.TownKana));

        // With the flag at index 11 set and the one at index 12 clear, the town names come through
        // unchanged.
        ZipCode? flagged = ZipCode.FromCsvFields(ZipRow("1000001", chomeFlag: "1", multiTownFlag: "0"));
        Assert.Equal(("千代田", "チヨダ"), (flagged!.Town, flagged.TownKana));
    }

    [Fact]
    public void A_zip_code_row_with_too_few_fields_or_a_bad_zip_is_skipped()
    {
        // Slicing to 12 fields makes the row too short, so it yields null, as does a six-digit
        // code or one with a hyphen.
        Assert.Null(ZipCode.FromCsvFields(ZipRow("1000001")[..12]));
        Assert.Null(ZipCode.FromCsvFields(ZipRow("100001")));
        Assert.Null(ZipCode.FromCsvFields(ZipRow("100-001")));
        // The search query trims spaces and drops the hyphen, unlike the CSV reader, and a missing
        // zip code normalises to an empty string.
        Assert.Equal("1000001", new ZipCodeSearchQuery { ZipCode = " 100-0001 " }.NormalizedZipCode);
        Assert.Equal(string.Empty, new ZipCodeSearchQuery().NormalizedZipCode);
    }

    [Fact]
    public void A_lesson_costs_its_price_per_lesson_times_the_lessons()
    {
        // Total cost is the cost per lesson times the lesson count: 3000 × 4 = 12000.
        Assert.Equal(12000m, new Lesson { Name = "Beginner", CostPerLesson = 3000, NumberOfLessons = 4 }.TotalCost);
    }

    [Fact]
    public void Requests_report_their_resource_messages_with_their_field_names()
    {
        // Validate returns the resource messages of the failing fields; a year of 2025 is inside
        // the allowed range and yields none.
        Assert.Contains("有効なカードIDを指定してください", RequestValidationTests.Validate(new AssignIcCardRequest { CardId = 0, BayId = 1, MemberId = 1 }));
        Assert.Equal(["1件以上の打席ID一覧を指定してください"], RequestValidationTests.Validate(new BulkUpdateBayStatusRequest { BayIds = [] }));
        Assert.Equal(["年は1900〜2100の範囲で指定してください"], RequestValidationTests.Validate(new RegisterWeekendsRequest { Year = 1800 }));
        Assert.Empty(RequestValidationTests.Validate(new RegisterWeekendsRequest { Year = 2025 }));
    }
}
