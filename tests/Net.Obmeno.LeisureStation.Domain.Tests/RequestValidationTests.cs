/*
 * Runs request objects through DataAnnotations validation and compares the returned error messages
 * with the exact expected texts.
 */
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Requests;

namespace Net.Obmeno.LeisureStation.Domain.Tests;

public class RequestValidationTests
{
    /// <summary>
    /// Collects the message of every failing attribute. Setting validateAllProperties checks
    /// attributes beyond Required, and an empty list means the object passed.
    /// </summary>
    internal static List<string?> Validate(object request)
    {
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(request, new ValidationContext(request), results, validateAllProperties: true);
        return results.Select(r => r.ErrorMessage).ToList();
    }

    [Fact]
    public void Login_and_change_password_requests_return_their_resource_messages()
    {
        var login = Validate(new LoginRequest());
        Assert.Contains("メールアドレスは必須です", login);
        Assert.Contains("パスワードは必須です", login);

        var change = Validate(new ChangePasswordRequest
        {
            CurrentPassword = "old",
            NewPassword = "new-secret",
            ConfirmPassword = "other",
        });
        // Only the confirmation mismatch is reported, so the other password fields meet their
        // rules.
        Assert.Equal(["新しいパスワードと一致しません"], change);
    }

    [Fact]
    public void Business_hours_and_payment_method_requests_require_the_fields_a_client_omits()
    {
        // For an empty request the messages are expected in exactly this order.
        Assert.Equal(["開始日は必須です", "終了日は必須です", "開店時間は必須です", "閉店時間は必須です"], Validate(new BusinessHoursRequest()));
        // An empty payment-method update produces exactly one error.
        Assert.Single(Validate(new OrderUpdatePaymentMethodRequest()));
    }
}
