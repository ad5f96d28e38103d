/*
 * Shared body of the member create and update requests: it validates the email format, then
 * BuildMember turns the request into a new Member. When the primary address and phone fields are
 * blank, they fall back to the first address entry and to the first phone entry that has a number.
 * The three contact lists are mapped to entities entry by entry. ApplyTo reuses BuildMember for
 * updates, then copies over the existing member's ID, number, password, payment, card and related
 * collections, so this request cannot change those values.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員作成・更新リクエストの共通プロパティ
/// </summary>
public abstract class MemberRequestBase : IValidatableObject
{
    /// <summary>名前</summary>
    [StringLength(100)]
    public string? Name { get; set; }

    /// <summary>メールアドレス</summary>
    [StringLength(255)]
    public string? Email { get; set; }

    /// <summary>氏名（カナ）</summary>
    [StringLength(100)]
    public string? NameSpelling { get; set; }

    /// <summary>誕生年（4桁）</summary>
    [StringLength(4)]
    public string? BirthYear { get; set; }

    /// <summary>誕生月（2桁）</summary>
    [StringLength(2)]
    public string? BirthMonth { get; set; }

    /// <summary>誕生日（2桁）</summary>
    [StringLength(2)]
    public string? BirthDay { get; set; }

    /// <summary>来場初回登録日</summary>
    public DateTime? RegisterDate { get; set; }

    /// <summary>性別</summary>
    public Gender? Gender { get; set; }

    /// <summary>主な郵便番号（未入力時はアドレス一覧の先頭を使用）</summary>
    [StringLength(20)]
    public string? ZipCode { get; set; }

    /// <summary>主な都道府県（未入力時はアドレス一覧の先頭を使用）</summary>
    [StringLength(100)]
    public string? Prefecture { get; set; }

    /// <summary>主な市区町村（未入力時はアドレス一覧の先頭を使用）</summary>
    [StringLength(255)]
    public string? City { get; set; }

    /// <summary>主な町域（未入力時はアドレス一覧の先頭を使用）</summary>
    [StringLength(255)]
    public string? Town { get; set; }

    /// <summary>主な電話番号（未入力時は電話一覧で番号のある先頭行を使用）</summary>
    [StringLength(20)]
    public string? PhoneNumber { get; set; }

    /// <summary>左利きフラグ</summary>
    public bool LeftHandFlag { get; set; }

    /// <summary>危険人物フラグ</summary>
    public bool WarningFlag { get; set; }

    /// <summary>退会処理フラグ</summary>
    public bool IsTerminated { get; set; }

    /// <summary>アプローチ会員フラグ</summary>
    [JsonPropertyName("isAproachMember")]
    public bool IsAproachMember { get; set; }

    /// <summary>アプローチ会員期限</summary>
    [JsonPropertyName("approachMemberExpiryOn")]
    public DateTime? ApproachMemberExpiryOn { get; set; }

    /// <summary>メモ・備考</summary>
    public string? Note { get; set; }

    /// <summary>危険人物メモ</summary>
    [StringLength(500)]
    public string? WarningNote { get; set; }

    /// <summary>IC カード番号（任意）</summary>
    [StringLength(50)]
    public string? IcCardNumber { get; set; }

    /// <summary>
    /// 作成と併せて紐付ける会員種別ID（任意）。
    /// </summary>
    [JsonPropertyName("membershipCategoryId")]
    public int? MembershipCategoryId { get; set; }

    /// <summary>アドレス一覧（順序が優先順位）</summary>
    public List<MemberAddressRequest>? Addresses { get; set; }

    /// <summary>電話一覧（順序が優先順位）</summary>
    public List<MemberPhoneRequest>? Phones { get; set; }

    /// <summary>メール一覧（順序が優先順位）</summary>
    public List<MemberEmailRequest>? Emails { get; set; }

    /// <inheritdoc />
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Only a non-blank Email is checked, so null, empty or whitespace input passes. A bad
        // format yields one error attached to the Email member. Addresses inside the Emails list
        // are not checked here.
        if (!string.IsNullOrWhiteSpace(Email) &&
            !new EmailAddressAttribute().IsValid(Email))
        {
            yield return new ValidationResult(
                "メールアドレスの形式が正しくありません。",
                new[] { nameof(Email) });
        }
    }

    /// <summary>
    /// Builds a fresh Member from the request. The number is trimmed and whitespace-only text
    /// fields become null, while Name is copied without trimming and a null IcCardNumber becomes an
    /// empty string.
    /// </summary>
    protected Member BuildMember(string number)
    {
        var firstAddress = Addresses?.FirstOrDefault();
        // The fallback phone skips entries whose Number is blank. For example, with phones [" ",
        // "090"] and no PhoneNumber, the second entry is used. The address fallback takes the
        // first entry even if its fields are empty.
        var primaryPhone = Phones?.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p.Number));

        // Prefers the trimmed primary value, falls back to the trimmed list value, and yields null
        // if both are blank. For example, ZipCode " " with a first address ZipCode of " 100 "
        // gives "100".
        string? CoalesceTrim(string? primary, string? fallback) =>
            string.IsNullOrWhiteSpace(primary)
                ? (string.IsNullOrWhiteSpace(fallback) ? null : fallback.Trim())
                : primary.Trim();

        // PhoneNumber wins when it is non-blank; otherwise the fallback entry's number is used,
        // and it is trimmed below.
        var phone = string.IsNullOrWhiteSpace(PhoneNumber) ? primaryPhone?.Number : PhoneNumber;

        // Memberships start empty and IcCard starts null, so a new member carries no category link
        // or card object here, even when MembershipCategoryId or IcCardNumber is set.
        return new Member
        {
            Number = number.Trim(),
            Name = Name,
            Email = string.IsNullOrWhiteSpace(Email) ? null : Email.Trim(),
            NameSpelling = string.IsNullOrWhiteSpace(NameSpelling) ? null : NameSpelling.Trim(),
            BirthYear = string.IsNullOrWhiteSpace(BirthYear) ? null : BirthYear.Trim(),
            BirthMonth = string.IsNullOrWhiteSpace(BirthMonth) ? null : BirthMonth.Trim(),
            BirthDay = string.IsNullOrWhiteSpace(BirthDay) ? null : BirthDay.Trim(),
            RegisterDate = RegisterDate,
            Gender = Gender,
            PhoneNumber = string.IsNullOrWhiteSpace(phone) ? null : phone.Trim(),
            IsLeftHanded = LeftHandFlag,
            HasWarning = WarningFlag,
            IsTerminated = IsTerminated,
            IsAproachMember = IsAproachMember,
            ApproachMemberExpiryOn = ApproachMemberExpiryOn,
            Note = string.IsNullOrWhiteSpace(Note) ? null : Note.Trim(),
            WarningNote = string.IsNullOrWhiteSpace(WarningNote) ? null : WarningNote.Trim(),
            IcCardNumber = IcCardNumber?.Trim() ?? string.Empty,
            ZipCode = CoalesceTrim(ZipCode, firstAddress?.ZipCode),
            Prefecture = CoalesceTrim(Prefecture, firstAddress?.Prefecture),
            City = CoalesceTrim(City, firstAddress?.City),
            Town = CoalesceTrim(Town, firstAddress?.Town),
            Memberships = new List<Membership>(),
            IcCard = null,
            Addresses = MapAddresses(),
            Phones = MapPhones(),
            Emails = MapEmails()
        };
    }

    /// <summary>
    /// 既存会員に本リクエストの値を反映する（更新用）。
    /// 呼び出し側でパスワード変更・Email重複チェックを事前に行ってください。
    /// </summary>
    public Member ApplyTo(Member existing)
    {
        // 会員番号・パスワード・ICカード紐付けなどは別経路で管理しているため
        // 更新には含めず、既存値を引き継ぐ。
        var updated = BuildMember(existing.Number ?? "0000000");
        // Keeps the row identity of the stored member; without this line the result would lose the
        // existing member's ID.
        updated.Id = existing.Id;
        updated.NextPaymentDueDate = existing.NextPaymentDueDate;
        updated.CardType = existing.CardType;
        updated.OldNumber = existing.OldNumber;
        updated.Alias = existing.Alias;
        updated.IsDmEnabled = existing.IsDmEnabled;
        updated.IsBanned = existing.IsBanned;
        updated.LegalExpiryOn = existing.LegalExpiryOn;
        updated.LastPaymentDate = existing.LastPaymentDate;
        updated.IsPaymentOverdue = existing.IsPaymentOverdue;
        updated.Password = existing.Password;
        updated.IsUsingDefaultPassword = existing.IsUsingDefaultPassword;
        // The existing collections and related objects are assigned by reference. They replace the
        // empty Memberships list and the null IcCard that BuildMember set.
        updated.Memberships = existing.Memberships;
        updated.IcCard = existing.IcCard;
        updated.MemberBalance = existing.MemberBalance;
        updated.PointHistories = existing.PointHistories;
        updated.Messages = existing.Messages;
        return updated;
    }

    private List<MemberAddress> MapAddresses()
    {
        // A null or empty list gives a new empty list rather than null. ConvertAll keeps list
        // order, which the property comments treat as priority order.
        if (Addresses is null || Addresses.Count == 0)
            return new List<MemberAddress>();

        return Addresses.ConvertAll(a => a.ToEntity());
    }

    private List<MemberPhone> MapPhones()
    {
        if (Phones is null || Phones.Count == 0)
            return new List<MemberPhone>();

        return Phones.ConvertAll(p => p.ToEntity());
    }

    private List<MemberEmail> MapEmails()
    {
        if (Emails is null || Emails.Count == 0)
            return new List<MemberEmail>();

        return Emails.ConvertAll(e => e.ToEntity());
    }
}
