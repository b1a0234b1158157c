namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Auth;
    using Bravinor.A1.SelfCare.Model.UserAccount;

    /// <summary>
    /// The i user account.
    /// </summary>
    public interface IUserAccount
    {
        /// <summary>
        /// Register a user after it is verified.
        /// </summary>
        /// <param name="request">Register user request</param>
        /// <returns>Task</returns>
        Task RegisterUserAsync(RegisterUserRequest request);

        /// <summary>
        /// The get profile data async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<SsoProfileModel> GetProfileDataAsync();

        /// <summary>
        /// The update profile data async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UpdateProfileDataAsync(ProfileData request);

        /// <summary>
        /// The update email.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UpdateEmail(UpdateEmailRequest request);

        /// <summary>
        /// The resend verification email async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ResendVerificationEmailAsync();

        /// <summary>
        /// The verify sms code async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<TokenResponse> VerifySmsCodeAsync(VerifyOneTimePasswordRequest request);

        /// <summary>
        /// The get subscriber service type async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<GetSubscriberServiceTypeResponse> GetSubscriberServiceTypeAsync(GetSubscriberServiceTypeRequest request);

        /// <summary>
        /// The verify username unique async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task VerifyUsernameUniqueAsync(VerifyUsernameRequest request);

        /// <summary>
        /// The verify subscriber service unique async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task VerifySubscriberServiceUniqueAsync(VerifyServiceRequest request);

        /// <summary>
        /// The verify line username password async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<TokenResponse> VerifyLineUsernamePasswordAsync(VerifyLineusernamePasswordRequest request);

        /// <summary>
        /// Change Password.
        /// </summary>
        /// <param name="request">Change password request</param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ChangePasswordAsync(ChangePasswordRequest request);

        /// <summary>
        /// Send Verification Code for Reset Passwrod Async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<ResetPasswordOneTimePasswordResponse> SendVerificationCodeForResetPasswrodAsync(
            SendVerificationCodeForResetPasswordRequest request);

        /// <summary>
        /// Reset Password.
        /// </summary>
        /// <param name="request">Reset password request</param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ResetPasswordAsync(ResetPasswordRequest request);

        /// <summary>
        /// The get security settings async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<SecuritySettings> GetSecuritySettingsAsync();

        /// <summary>
        /// The update security settings async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UpdateSecuritySettingsAsync(UpdateSecuritySettingsRequest request);

        /// <summary>
        /// The get security settings async.
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<SecuritySettingsV2> GetSecuritySettingsV2Async();

        /// <summary>
        /// The update security settings async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UpdateSecuritySettingsV2Async(UpdateSecuritySettingsV2Request request);

        /// <summary>
        /// The change customer account async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ChangeCustomerAccountAsync(ChangeAccountDataRequest request);

        /// <summary>
        /// The change call center password.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ChangeCallCenterPassword(ChangeCallCenterPasswordRequest request);

        /// <summary>
        /// The verify account for registration.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<AccountForRegistrationVerificationResponse> VerifyAccountForRegistration(
            AccountForRegistrationVerificationRequest request);

        /// <summary>
        /// The verify puk code async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<TokenResponse> VerifyPukCodeAsync(VerifyPukCodeRequest request);

        /// <summary>
        /// The get registration verification type for service.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<RegistrationTypeForServiceResponse> GetRegistrationVerificationTypeForService(
            RegistrationTypeForServiceRequest request);

        /// <summary>
        /// The update certificate.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task UpdateCertificate(UpdateCertificateRequest request);

        /// <summary>
        /// change user role.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task ChangeUserRoleAsync(ChangeUserRoleRequest request);

        /// <summary>
        /// delete subordinate user.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task DeleteUserAsync(DeleteAccountRequest request);

        /// <summary>
        /// The get all user roles.
        /// </summary>
        /// <param name="request">
        /// The request containing the ordering nr.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<List<ServiceRules>> GetRoles(RequestBaseService request);
    }
}
