/*
 * Create request whose member number is supplied by the caller of ToMember, not by the client.
 */
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 会員作成リクエスト。会員番号は API が採番します（客側入力なし）。
/// </summary>
public sealed class MemberCreateRequest : MemberRequestBase
{
    public Member ToMember(string generatedNumber) => BuildMember(generatedNumber);
}
