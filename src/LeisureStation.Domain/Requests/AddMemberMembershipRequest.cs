using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員契約（タイムカード購入）登録リクエスト。
/// </summary>
public sealed class AddMemberMembershipRequest
{
    /// <summary>会員カテゴリーID（必須）。契約前は NULL 想定のため、リクエスト時は必須として検証。</summary>
    [Required(ErrorMessage = "会員カテゴリーを選択してください。")]
    public int? MembershipCategoryId { get; set; }

    /// <summary>対象期間開始日（必須）。</summary>
    [Required(ErrorMessage = "対象期間開始日を入力してください。")]
    public DateOnly? TargetPeriodStartDate { get; set; }

    /// <summary>対象期間終了日（必須）。</summary>
    [Required(ErrorMessage = "対象期間終了日を入力してください。")]
    public DateOnly? TargetPeriodEndDate { get; set; }

    /// <summary>有効期限（必須）。契約前は NULL 想定のため、リクエスト時は必須として検証。</summary>
    [Required(ErrorMessage = "有効期限を入力してください。")]
    public DateOnly? ExpirationDate { get; set; }
}
