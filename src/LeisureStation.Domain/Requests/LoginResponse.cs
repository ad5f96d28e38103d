using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// ログインレスポンス
/// </summary>
public class LoginResponse
{
    /// <summary>
    /// JWTアクセストークン
    /// </summary>
    public string Token { get; set; } = string.Empty;

    /// <summary>
    /// ログインした会員
    /// </summary>
    public Member? Member { get; set; }

    /// <summary>
    /// ログイン中の会員がデフォルトパスワードを利用しているか
    /// </summary>
    public bool IsUsingDefaultPassword { get; set; } = true;
}
