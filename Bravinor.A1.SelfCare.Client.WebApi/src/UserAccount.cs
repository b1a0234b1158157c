/*
 * Exposes user-account operations over one shared WebApiClient: lookups and uniqueness checks,
 * registration, profile and email updates, password changes and resets, security settings, roles
 * and account deletion. Each method carries a Get, Post or Put attribute naming its route under
 * UserAccount/, and its body only hands the request, or a literal name, to client.SendAsync. The
 * generic SendAsync<T> overload is used where a typed result comes back, and the plain one where
 * the caller needs only completion. No state besides the injected client is kept here.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.UserAccount;
using RequestBaseService = Bravinor.A1.SelfCare.Model.RequestBaseService;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
    public class UserAccount : IUserAccount
    {
        /// <summary>
        /// Set once in the constructor; every method below sends through this same client.
        /// </summary>
        private WebApiClient client;

        /// <summary>
        /// The client is stored without a null check, so a null one fails only at the first call,
        /// with a NullReferenceException.
        /// </summary>
        public UserAccount(WebApiClient client)
        {
            this.client = client;
        }

        [Get("UserAccount/SubscriberServiceType")]
        public async Task<GetSubscriberServiceTypeResponse> GetSubscriberServiceTypeAsync(GetSubscriberServiceTypeRequest request)
        {
            return await client.SendAsync<GetSubscriberServiceTypeResponse>(request);
        }

        /// <summary>
        /// Returns no value: the caller learns only that the request completed, so any further
        /// outcome depends on how SendAsync ends.
        /// </summary>
        [Get("UserAccount/VerifyUsername")]
        public async Task VerifyUsernameUniqueAsync(VerifyUsernameRequest request)
        {
            await client.SendAsync(request);
        }

        [Get("UserAccount/VerifySubscriberService")]
        public async Task VerifySubscriberServiceUniqueAsync(VerifyServiceRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Like VerifySmsCodeAsync and VerifyPukCodeAsync, this verification returns a
        /// TokenResponse rather than plain completion.
        /// </summary>
        [Post("UserAccount/VerifyLineUsernamePassword")]
        public async Task<TokenResponse> VerifyLineUsernamePasswordAsync(VerifyLineusernamePasswordRequest request)
        {
            return await client.SendAsync<TokenResponse>(request);
        }

        /// <summary>
        /// With no request object, this passes its own method name as a literal plus false; if the
        /// method is renamed, keep the literal equal to it, as XploreTv does with nameof.
        /// </summary>
        [Get("UserAccount/Profile")]
        public async Task<SsoProfileModel> GetProfileDataAsync()
        {
            return await client.SendAsync<SsoProfileModel>("GetProfileDataAsync", false);
        }

        [Put("UserAccount/Profile")]
        public async Task UpdateProfileDataAsync(ProfileData request)
        {
            await client.SendAsync(request);
        }

        [Put("UserAccount/Email")]
        public async Task UpdateEmail(UpdateEmailRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Neither request nor name is needed here, so the parameterless SendAsync overload is
        /// used.
        /// </summary>
        [Put("UserAccount/ResendVerificationEmail")]
        public async Task ResendVerificationEmailAsync()
        {
            await client.SendAsync();
        }

        [Post("UserAccount/VerifySmsCode")]
        public async Task<TokenResponse> VerifySmsCodeAsync(VerifyOneTimePasswordRequest request)
        {
            return await client.SendAsync<TokenResponse>(request);
        }

        [Post("UserAccount/RegisterUser")]
        public async Task RegisterUserAsync(RegisterUserRequest request)
        {
            await client.SendAsync(request);
        }

        [Put("UserAccount/ChangePassword")]
        public async Task ChangePasswordAsync(ChangePasswordRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("UserAccount/SendVerificationCodeForResetPasswrod")]
        public async Task<ResetPasswordOneTimePasswordResponse> SendVerificationCodeForResetPasswrodAsync(SendVerificationCodeForResetPasswordRequest request)
        {
            return await client.SendAsync<ResetPasswordOneTimePasswordResponse>(request);
        }

        [Post("UserAccount/ResetPassword")]
        public async Task ResetPasswordAsync(ResetPasswordRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// Not async: the task from SendAsync is returned as is, so an exception thrown before
        /// SendAsync hands back its task reaches the caller at the call itself, not at the await.
        /// </summary>
        [Get("UserAccount/SecuritySettings")]
        public Task<SecuritySettings> GetSecuritySettingsAsync()
        {
            return client.SendAsync<SecuritySettings>("GetSecuritySettingsAsync", false);
        }

        /// <summary>
        /// Shares the route with GetSecuritySettingsAsync and differs only by the api-version=2.0
        /// query string and its SecuritySettingsV2 result type.
        /// </summary>
        [Get("UserAccount/SecuritySettings?api-version=2.0")]
        public Task<SecuritySettingsV2> GetSecuritySettingsV2Async()
        {
            return client.SendAsync<SecuritySettingsV2>("GetSecuritySettingsV2Async", false);
        }

        [Put("UserAccount/SecuritySettings")]
        public Task UpdateSecuritySettingsAsync(UpdateSecuritySettingsRequest request)
        {
            return client.SendAsync(request);
        }

        /// <summary>
        /// Same pairing as the getters: the route matches UpdateSecuritySettingsAsync apart from
        /// the api-version=2.0 query string.
        /// </summary>
        [Put("UserAccount/SecuritySettings?api-version=2.0")]
        public Task UpdateSecuritySettingsV2Async(UpdateSecuritySettingsV2Request request)
        {
            return client.SendAsync(request);
        }

        [Put("UserAccount/ChangeCustomerAccount")]
        public async Task ChangeCustomerAccountAsync(ChangeAccountDataRequest request)
        {
            await client.SendAsync(request);
        }

        [Put("UserAccount/ChangeCallCenterPassword")]
        public async Task ChangeCallCenterPassword(ChangeCallCenterPasswordRequest request)
        {
            await client.SendAsync(request);
        }

        [Post("UserAccount/AccountForRegistration")]
        public async Task<AccountForRegistrationVerificationResponse> VerifyAccountForRegistration(AccountForRegistrationVerificationRequest request)
        {
            return await client.SendAsync<AccountForRegistrationVerificationResponse>(request);
        }

        [Post("UserAccount/VerifyPukCode")]
        public async Task<TokenResponse> VerifyPukCodeAsync(VerifyPukCodeRequest request)
        {
            return await client.SendAsync<TokenResponse>(request);
        }

        [Get("UserAccount/RegistrationVerificationTypeForService")]
        public async Task<RegistrationTypeForServiceResponse> GetRegistrationVerificationTypeForService(RegistrationTypeForServiceRequest request)
        {
            return await client.SendAsync<RegistrationTypeForServiceResponse>(request);
        }

        [Put("UserAccount/Certificate")]
        public async Task UpdateCertificate(UpdateCertificateRequest request)
        {
            await client.SendAsync(request);
        }

        [Put("UserAccount/Role")]
        public async Task ChangeUserRoleAsync(ChangeUserRoleRequest request)
        {
            await client.SendAsync(request);
        }

        /// <summary>
        /// RequestBaseService resolves through the using alias to the type in
        /// Bravinor.A1.SelfCare.Model, and the result comes back typed as a List of ServiceRules.
        /// </summary>
        [Get("UserAccount/Roles")]
        public async Task<List<ServiceRules>> GetRoles(RequestBaseService request)
        {
            return await client.SendAsync<List<ServiceRules>>(request);
        }

        /// <summary>
        /// Marked Post rather than Delete, so switching the attribute would change the verb used
        /// for this route.
        /// </summary>
        [Post("UserAccount/DeleteSSOAccount")]
        public async Task DeleteUserAsync(DeleteAccountRequest request)
        {
            await client.SendAsync(request);
        }
    }
}
