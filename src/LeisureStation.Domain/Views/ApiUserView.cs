/*
 * Plain data holder for an API user: an id, a name that defaults to empty rather than null, and
 * the token's expiry and last-update times.
 */
namespace Net.Obmeno.LeisureStation.Domain.Views;

/// <summary>
/// お客様画面側・レベニュー画面側から叩くAPIを識別するためのAPIユーザー情報
/// このユーザー情報を使い、アクセストークンを発行する
/// </summary>
public class ApiUserView
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public DateTime TokenExpiresAt { get; set; }
    public DateTime TokenUpdatedAt { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
