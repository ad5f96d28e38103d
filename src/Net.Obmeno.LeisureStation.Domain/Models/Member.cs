/*
 * Holds one member's record as a mapped entity, together with the logic that derives values from
 * its stored fields. The birth date is stored as three separate strings. TryGetBirthDate parses
 * them into a DateOnly, and the age calculation and GetBirthdate both depend on it, while
 * SetBirthdateFromDateTime writes the strings back. GetCardClassId and GetMembershipCategoryName
 * walk Memberships in ascending Id order and pick the first usable entry. CopyUpdatableFieldsFrom
 * copies a chosen subset of fields from another instance. It leaves Id, OldNumber, Alias, the ban,
 * DM and payment flags, Password, MemberBalance and the collections untouched.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class Member : Auditable
{
    /// <summary>
    /// Identity column, so the database assigns the value on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 旧会員番号
    /// </summary>
    [StringLength(255)]
    public string? OldNumber { get; set; }

    /// <summary>
    /// 会員番号
    /// </summary>
    [StringLength(255)]
    public required string Number { get; set; } = "0000000";
    
    /// <summary>
    /// 会員氏名
    /// </summary>
    [StringLength(100)]
    public string? Name { get; set; }
    
    /// <summary>
    /// 会員あだ名
    /// </summary>
    [StringLength(100)]
    public string? Alias { get; set; }
    
    /// <summary>
    /// 会員フリガナ
    /// </summary>
    [StringLength(100)]
    public string? NameSpelling { get; set; }
    
    /// <summary>
    /// 会員生年月日（年・YYYY）
    /// </summary>
    [StringLength(4)]
    public string? BirthYear { get; set; }

    /// <summary>
    /// 会員生年月日（月・MM）
    /// </summary>
    [StringLength(2)]
    public string? BirthMonth { get; set; }

    /// <summary>
    /// 会員生年月日（日・DD）
    /// </summary>
    [StringLength(2)]
    public string? BirthDay { get; set; }

    /// <summary>
    /// 会員年齢（会員年齢はサーバーの当日日付で判断する）
    /// </summary>
    [NotMapped]
    public int? Age => GetAgeAsOf(DateTime.Today);

    /// <summary>
    /// 指定した日付において、会員の満年齢を算出する。<br />
    /// 誕生日当日に年齢が加算される。生年月日が不正または未来日の場合は null。
    /// </summary>
    /// <param name="asOf"></param>
    /// <returns></returns>
    public int? GetAgeAsOf(DateTime asOf) => GetAgeAsOfDateOnly(DateOnly.FromDateTime(asOf));

    /// <summary>
    /// Returns null when the three birth strings do not form a valid date, or when the birth date
    /// falls after asOf. A birth on asOf itself yields 0.
    /// </summary>
    public int? GetAgeAsOfDateOnly(DateOnly asOf)
    {
        if (!TryGetBirthDate(out var birth))
            return null;
        if (birth > asOf)
            return null;
        return AgeInCompletedYears(birth, asOf);
    }

    /// <summary>
    /// Parses BirthYear, BirthMonth and BirthDay after trimming, so "03" and "3" both give 3. A
    /// blank part, a non-numeric part or an impossible date makes it return false with birthDate
    /// left at default.
    /// </summary>
    private bool TryGetBirthDate(out DateOnly birthDate)
    {
        // An out parameter must be assigned on every return path, including the early false
        // returns below.
        birthDate = default;
        if (string.IsNullOrWhiteSpace(BirthYear) ||
            string.IsNullOrWhiteSpace(BirthMonth) ||
            string.IsNullOrWhiteSpace(BirthDay))
            return false;

        if (!int.TryParse(BirthYear.Trim(), out var y) ||
            !int.TryParse(BirthMonth.Trim(), out var m) ||
            !int.TryParse(BirthDay.Trim(), out var d))
            return false;

        // The DateOnly constructor throws ArgumentOutOfRangeException for values such as month 13
        // or day 30 in February. Catching it turns those into a false result instead of an
        // exception for the caller.
        try
        {
            birthDate = new DateOnly(y, m, d);
            return true;
        }
        catch (ArgumentOutOfRangeException)
        {
            return false;
        }
    }

    /// <summary>
    /// Example: birth 2000-03-15 and asOf 2024-03-14 gives 24, then 23, because March 14 comes
    /// before March 15. On 2024-03-15 it stays 24. A February 29 birth gains the year on March 1 in
    /// non-leap years, since day 28 is less than 29.
    /// </summary>
    private static int AgeInCompletedYears(DateOnly birth, DateOnly asOf)
    {
        var age = asOf.Year - birth.Year;
        if (asOf.Month < birth.Month || (asOf.Month == birth.Month && asOf.Day < birth.Day))
            age--;
        return age;
    }

    /// <summary>
    /// 分割された生年月日から DateTime を取得する
    /// </summary>
    /// <returns></returns>
    public DateTime? GetBirthdate()
    {
        // Midnight of the parsed date; incomplete or invalid parts give null.
        if (!TryGetBirthDate(out var d))
            return null;
        return d.ToDateTime(TimeOnly.MinValue);
    }
    /// <summary>
    /// DateTime から分割された生年月日文字列にセットする
    /// </summary>
    /// <param name="dt"></param>
    public void SetBirthdateFromDateTime(DateTime? dt)
    {
        // Null and DateTime.MinValue both clear all three parts, so MinValue acts as "no birth
        // date".
        if (dt == null || dt == DateTime.MinValue)
        {
            BirthYear = null;
            BirthMonth = null;
            BirthDay = null;
            return;
        }

        // Written without zero padding, so 2001-04-05 stores "2001", "4" and "5". TryGetBirthDate
        // reads these the same as padded values.
        BirthYear = dt.Value.Year.ToString();
        BirthMonth = dt.Value.Month.ToString();
        BirthDay = dt.Value.Day.ToString();
    }
    
    /// <summary>
    /// 入会年月日
    /// </summary>
    public DateTime? RegisterDate { get; set; }
    
    /// <summary>
    /// 性別
    /// </summary>
    public Gender? Gender { get; set; }

    /// <summary>
    /// カード種別
    /// </summary>
    public CardType? CardType { get; set; }
    
    /// <summary>
    /// メールアドレス
    /// </summary>
    [StringLength(255)]
    public string? Email { get; set; }
    
    /// <summary>
    /// 電話番号
    /// </summary>
    [StringLength(20)]
    public string? PhoneNumber { get; set; }
    
    /// <summary>
    /// 郵便番号
    /// </summary>
    [StringLength(20)]
    public string? ZipCode { get; set; }
    
    /// <summary>
    /// 県
    /// </summary>
    [StringLength(100)]
    public string? Prefecture { get; set; }
    
    /// <summary>
    /// 市
    /// </summary>
    [StringLength(255)]
    public string? City { get; set; }
    
    /// <summary>
    /// 町
    /// </summary>
    [StringLength(255)]
    public string? Town { get; set; }
    
    /// <summary>
    /// 左打ちかどうか
    /// </summary>
    public bool? IsLeftHanded { get; set; }
    
    /// <summary>
    /// 警告対象かどうか
    /// </summary>
    public bool? HasWarning { get; set; } = false;
    
    /// <summary>
    /// ダイレクトメール送信許可
    /// </summary>
    public bool IsDmEnabled { get; set; }
    
    /// <summary>
    /// 利用禁止かどうか
    /// </summary>
    public bool IsBanned { get; set; }

    /// <summary>
    /// 退会済みかどうか
    /// </summary>
    public bool IsTerminated { get; set; }
    
    /// <summary>
    /// 法的書面期限
    /// </summary>
    public DateTime? LegalExpiryOn { get; set; }
    
    /// <summary>
    /// アプローチ会員かどうか
    /// </summary>
    public bool IsAproachMember { get; set; }
    
    /// <summary>
    /// アプローチ会員有効期限
    /// </summary>
    public DateTime? ApproachMemberExpiryOn { get; set; }
    
    /// <summary>
    /// メモ
    /// </summary>
    public string? Note { get; set; }
    
    /// <summary>
    /// 警告メモ
    /// </summary>
    [StringLength(500)]
    public string? WarningNote { get; set; }
    
    /// <summary>
    /// ICカード番号
    /// </summary>
    [StringLength(50)]
    public string IcCardNumber { get; set; } = string.Empty;

    /// <summary>
    /// Left out of JSON output; the card number itself is still serialized through IcCardNumber.
    /// </summary>
    [JsonIgnore]
    public virtual IcCard? IcCard { get; set; }

    /// <summary>
    /// デフォルトパスワードを使用しているかどうか
    /// </summary>
    [JsonIgnore]
    public bool IsUsingDefaultPassword { get; set; } = true;

    /// <summary>
    /// パスワード
    /// </summary>
    [StringLength(255)]
    [JsonIgnore]
    public string? Password { get; set; }

    /// <summary>
    /// 最終支払年月日
    /// </summary>
    public DateTime? LastPaymentDate { get; set; }
    
    /// <summary>
    /// 次回の支払い期日
    /// </summary>
    public DateTime? NextPaymentDueDate { get; set; }
    
    /// <summary>
    /// 支払い期日が過ぎているかどうか
    /// </summary>
    public bool IsPaymentOverdue { get; set; }
    
    /// <summary>
    /// Serialized with the member. The back reference MemberBalance.Member is JSON-ignored, so
    /// serializing does not loop.
    /// </summary>
    public virtual MemberBalance? MemberBalance { get; set; }
    /// <summary>
    /// 所属の古い順で最初に有効な会員区分IDをカードクラスIDとして返す。区分未所属の場合は 1。
    /// </summary>
    /// <returns></returns>
    public int GetCardClassId()
    {
        // A null or empty collection falls back to class 1.
        if (Memberships == null || Memberships.Count == 0)
            return 1;

        // Ordering by Id makes the oldest membership win, and entries with a category Id of zero
        // or less are skipped. Example: Ids 5, 7 and 9 with categories 0, 3 and 2 return 3. If
        // every entry is skipped, the result is 1.
        foreach (var m in Memberships.OrderBy(x => x.Id))
        {
            if (m.MembershipCategoryId > 0)
                return m.MembershipCategoryId;
        }

        return 1;
    }

    /// <summary>
    /// 会員番号設定等で表示する「現在の区分名」。区分未所属の場合は null。
    /// </summary>
    public string? GetMembershipCategoryName()
    {
        if (Memberships == null || Memberships.Count == 0)
            return null;

        // A membership whose MembershipCategory navigation is null, or whose name is blank, is
        // skipped rather than failing. The first usable name is returned trimmed.
        foreach (var m in Memberships.OrderBy(x => x.Id))
        {
            var name = m.MembershipCategory?.Name;
            if (!string.IsNullOrWhiteSpace(name))
                return name.Trim();
        }

        return null;
    }
    /// <summary>
    /// 会員情報の更新
    /// </summary>
    /// <param name="source"></param>
    public void CopyUpdatableFieldsFrom(Member source)
    {
        // A blank source Number keeps the current one, so this method never empties Number; a
        // non-blank one is trimmed. Every other listed field is copied as is, including nulls, so
        // a null in source clears the value here.
        Number = string.IsNullOrWhiteSpace(source.Number) ? Number : source.Number.Trim();
        Name = source.Name;
        Email = source.Email;
        NameSpelling = source.NameSpelling;
        BirthYear = source.BirthYear;
        BirthMonth = source.BirthMonth;
        BirthDay = source.BirthDay;
        RegisterDate = source.RegisterDate;
        Gender = source.Gender;
        CardType = source.CardType;
        PhoneNumber = source.PhoneNumber;
        IsLeftHanded = source.IsLeftHanded;
        HasWarning = source.HasWarning;
        IsTerminated = source.IsTerminated;
        IsAproachMember = source.IsAproachMember;
        ApproachMemberExpiryOn = source.ApproachMemberExpiryOn;
        Note = source.Note;
        WarningNote = source.WarningNote;
        IcCardNumber = source.IcCardNumber;
        NextPaymentDueDate = source.NextPaymentDueDate;
        ZipCode = source.ZipCode;
        Prefecture = source.Prefecture;
        City = source.City;
        Town = source.Town;
    }

    // 所属する会員区分の配列
    public virtual ICollection<Membership> Memberships { get; set; } = new List<Membership>();

    // 付与されたポイントの履歴リスト
    [JsonIgnore]
    public virtual ICollection<PointHistory> PointHistories { get; set; } = new List<PointHistory>();
    // 利用履歴リスト
    [JsonIgnore]
    public virtual ICollection<MemberUsageHistory> UsageHistories { get; set; } = new List<MemberUsageHistory>();

    // 付与されたマイレージの返還履歴リスト
    [JsonIgnore]
    public virtual ICollection<MileageRefundHistory> MileageRefundHistories { get; set; } = new List<MileageRefundHistory>();

    // 会員メッセージ
    [JsonIgnore]
    public virtual ICollection<MemberMessage> Messages { get; set; } = new List<MemberMessage>();

    // 会員住所
    public virtual ICollection<MemberAddress> Addresses { get; set; } = new List<MemberAddress>();

    // 会員電話番号
    public virtual ICollection<MemberPhone> Phones { get; set; } = new List<MemberPhone>();

    // 会員E-mail
    public virtual ICollection<MemberEmail> Emails { get; set; } = new List<MemberEmail>();
}
