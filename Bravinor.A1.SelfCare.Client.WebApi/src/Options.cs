using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.Options;

namespace Bravinor.A1.SelfCare.Client.WebApi
{
	/// <summary>
	/// Options Endpoint Controller
	/// </summary>
	public class Options : IOptions
	{
		/// <summary>
		/// The WebApiClient is held for the lifetime of this controller. Every endpoint below
		/// routes through it, so the route and verb on each attribute are the only per-method
		/// difference.
		/// </summary>
		private WebApiClient client;
		/// <summary>
		/// The client is stored as given. Nothing here checks it for null, so a null client fails
		/// only on the first endpoint call.
		/// </summary>
		public Options(WebApiClient client)
		{
			this.client = client;
		}

        /// <summary>
        /// Activate Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/{OfferId}")]
        public async Task<OrderResult> ActivateOptionAsync(ActivateOptionV2Request request)
        {
            // The route has no category segment and uses the V2 request type with an OfferId
            // placeholder. The category-specific methods below use ActivateOptionRequest instead.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:String}</param <returns></returns>
        [Delete("Options/{ProductId}")]
        public async Task<OrderResult> DeactivateOptionAsync(DeactivateOptionV2Request request)
        {
            // The generic V2 deactivation keyed by ProductId. It pairs with the V2 activation
            // above and uses DeactivateOptionV2Request.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Call Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Calls")]
        public async Task<List<OptionModel>> GetCallOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Call Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Calls/{OfferId}")]
        public async Task<OrderResult> ActivateCallOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Call Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/Calls/{ProductId}")]
        public async Task<OrderResult> DeactivateCallOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }
        
        /// <summary>
        /// Get Messages Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Messages")]
        public async Task<List<OptionModel>> GetMessagesOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Messages Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Messages/{OfferId}")]
        public async Task<OrderResult> ActivateMessagesOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Messages Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/Messages/{ProductId}")]
        public async Task<OrderResult> DeactivateMessagesOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }


        /// <summary>
        /// Get Data Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Data")]
        public async Task<List<OptionModel>> GetDataOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Data Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Data/{OfferId}")]
        public async Task<OrderResult> ActivateDataOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Data Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/Data/{ProductId}")]
        public async Task<OrderResult> DeactivateDataOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Discount Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Discount")]
        public async Task<List<OptionModel>> GetDiscountOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Discount Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Discount/{OfferId}")]
        public async Task<OrderResult> ActivateDiscountOptionAsync(ActivateOptionDiscountRequest request)
        {
            // Discount activation takes its own request type, ActivateOptionDiscountRequest. This
            // class has no matching discount deactivation method.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Roaming Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Roaming")]
        public async Task<List<OptionModel>> GetRoamingOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Roaming Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Roaming/{OfferId}")]
        public async Task<OrderResult> ActivateRoamingOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Roaming Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/Roaming/{ProductId}")]
        public async Task<OrderResult> DeactivateRoamingOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Other Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Other")]
        public async Task<List<OptionModel>> GetOtherOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Other Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/Other/{OfferId}")]
        public async Task<OrderResult> ActivateOtherOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Other Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/Other/{ProductId}")]
        public async Task<OrderResult> DeactivateOtherOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Other Lineusername Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Lineusername/Other")]
        public async Task<List<OptionModel>> GetOtherLineusernameOptionAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Other Lineusername Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Lineusername/Other/{OfferId}")]
        public async Task<OrderResult> ActivateOtherLineusernameOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Other Lineusername Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Lineusername/Other/{ProductId}")]
        public async Task<OrderResult> DeactivateOtherLineusernameOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Other Ultra Options
        /// </summary>
        /// <<param name="request">JSON: {}</param <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/OtherUltra")]
        public async Task<List<OptionModel>> GetOtherUltraOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Other Ultra Option
        /// </summary>
        /// <<param name="request"></param <returns></returns>
        [Post("Options/Mobile/OtherUltra/{OfferId}")]
        public async Task<OrderResult> ActivateOtherUltraOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Other Ultra Option
        /// </summary>
        /// <<param name="request">JSON: {ProductId:Int64}</param <returns></returns>
        [Delete("Options/Mobile/OtherUltra/{ProductId}")]
        public async Task<OrderResult> DeactivateOtherUltraOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Mobile Payment Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/MobilePayments")]
        public async Task<List<OptionModel>> GetMobilePaymentOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Mobile Payment Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/MobilePayments/{OfferId}")]
        public async Task<OrderResult> ActivateMobilePaymentOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Mobile Payment Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/MobilePayments/{ProductId}")]
        public async Task<OrderResult> DeactivateMobilePaymentOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Play Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Play")]
        public async Task<List<OptionModel>> GetPlayOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Play Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/Play/{OfferId}")]
        public async Task<OrderResult> ActivatePlayOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Play Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/Play/{ProductId}")]
        public async Task<OrderResult> DeactivatePlayOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Prepaid Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Prepaid")]
        public async Task<List<OptionModel>> GetPrepaidOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Prepaid Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/Prepaid/{OfferId}")]
        public async Task<OrderResult> ActivatePrepaidOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Prepaid Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/Prepaid/{ProductId}")]
        public async Task<OrderResult> DeactivatePrepaidOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get prepaidA1Play Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/PrepaidA1Play")]
        public async Task<List<OptionModel>> GetPrepaidA1PlayOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate prepaidA1Play Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/PrepaidA1Play/{OfferId}")]
        public async Task<OrderResult> ActivatePrepaidA1PlayOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate prepaidA1Play Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/PrepaidA1Play/{ProductId}")]
        public async Task<OrderResult> DeactivatePrepaidA1PlayOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Prepaid Bundle Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/Prepaid/Bundle")]
        public async Task<List<OptionModel>> GetPrepaidBundleOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Prepaid Bundle Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/Prepaid/Bundle/{OfferId}")]
        public async Task<OrderResult> ActivatePrepaidBundleOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Prepaid Bundle Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/Prepaid/Bundle/{ProductId}")]
        public async Task<OrderResult> DeactivatePrepaidBundleOptionAsync(DeactivateOptionRequest request)
        {
            // This is the only call in this class that passes the method name and extra arguments
            // to SendAsync. Every other method relies on SendAsync's defaults. Keep these
            // arguments if the method is renamed or copied, because nameof ties the second
            // argument to this method's name.
            return await client.SendAsync<OrderResult>(request, nameof(DeactivatePrepaidBundleOptionAsync), null, false, true);
        }

        /// <summary>
        /// Get PublicAdministration Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Mobile/PublicAdministration")]
        public async Task<List<OptionModel>> GetPublicAdministrationOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate PublicAdministration Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Mobile/PublicAdministration/{OfferId}")]
        public async Task<OrderResult> ActivatePublicAdministrationOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate PublicAdministration Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Mobile/PublicAdministration/{ProductId}")]
        public async Task<OrderResult> DeactivatePublicAdministrationOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Tv Theme Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/ThemePrograms")]
        public async Task<List<OptionModel>> GetTvThemeOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Tv Theme Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/TV/ThemePrograms/{OfferId}")]
        public async Task<OrderResult> ActivateTvThemeOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Tv Theme Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/TV/ThemePrograms/{ProductId}")]
        public async Task<OrderResult> DeactivateTvThemeOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Tv ExclusivePrograms Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/ExclusivePrograms")]
        public async Task<List<OptionModel>> GetTvExclusiveProgramsOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Tv ExclusivePrograms Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/TV/ExclusivePrograms/{OfferId}")]
        public async Task<OrderResult> ActivateTvExclusiveProgramsOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Tv ExclusivePrograms Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/TV/ExclusivePrograms/{ProductId}")]
        public async Task<OrderResult> DeactivateTvExclusiveProgramsOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Tv VOD Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/VOD")]
        public async Task<List<OptionModel>> GetTvVodOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Checks if a subscriber has SubscriberTv with Voyo
        /// </summary>
        /// <returns></returns>
        [Get("Options/TV/HasVoyo")]
        public async Task<HasVoyoResponse> HasVoyoAsync()
        {
            // This is the only call here that passes no request object. The route has no
            // placeholder and the method takes no parameters, so nothing is sent beyond what the
            // client adds itself.
            return await client.SendAsync<HasVoyoResponse>();
        }

        /// <summary>
        /// Checks Voyo Coupon
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="CouponModel"/></returns>
        [Get("Options/TV/Voyo/Coupon")]
        public async Task<CouponModel> GetVoyoCouponAsync(RequestBase request)
        {
            // The coupon check is a GET that returns one CouponModel, not a list of options.
            return await client.SendAsync<CouponModel>(request);
        }


        /// <summary>
        /// Activate Tv VOD Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/TV/VOD/{OfferId}")]
        public async Task<OrderResult> ActivateTvVodOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Tv VOD Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/TV/VOD/{ProductId}")]
        public async Task<OrderResult> DeactivateTvVodOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Tv Other Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/Other")]
        public async Task<List<OptionModel>> GetTvOtherOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Tv Other Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/TV/Other/{OfferId}")]
        public async Task<OrderResult> ActivateTvOtherOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Tv Other Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/TV/Other/{ProductId}")]
        public async Task<OrderResult> DeactivateTvOtherOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get BusTv Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/BusTv")]
        public async Task<List<OptionModel>> GetBusTvOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate BusTv Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/TV/BusTv/{OfferId}")]
        public async Task<OrderResult> ActivateBusTvOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate BusTv Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/TV/BusTv/{ProductId}")]
        public async Task<OrderResult> DeactivateBusTvOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get UltraTv Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/UltraTv")]
        public async Task<List<OptionModel>> GetUltraTvOptionsAsync(RequestBase request)
        {
            // This category has only a getter in this class, with no activation or deactivation
            // method.
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Get Options/TV/XploreTv
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/TV/XploreTv")]
        public async Task<List<OptionModel>> GetXploreTvOptionsAsync(RequestBase request)
        {
            // This category also has only a getter in this class.
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Get Internet Speeds Options
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns>See <see cref="OptionModel"/></returns>
        [Get("Options/Internet/Speeds")]
        public async Task<List<OptionModel>> GetInternetSpeedsOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Activate Internet Speeds Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/Internet/Speeds/{OfferId}")]
        public async Task<OrderResult> ActivateInternetSpeedsOptionAsync(ActivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivate Internet Speeds Option
        /// </summary>
        /// <param name="request">JSON: {ProductId:Int64}</param>
        /// <returns></returns>
        [Delete("Options/Internet/Speeds/{ProductId}")]
        public async Task<OrderResult> DeactivateInternetSpeedsOptionAsync(DeactivateOptionRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Activates TV Drop Option
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Post("Options/TV/Drop")]
        public async Task<OrderResult> ActivateTvDropOptionAsync(RequestBase request)
        {
            // The route has no placeholder, so activation is addressed by the path alone. The POST
            // and DELETE pair on this path differ only by verb.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivates TV Drop Option
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Delete("Options/TV/Drop")]
        public async Task<OrderResult> DeactivateTvDropOptionAsync(RequestBase request)
        {
            // This is the same path as TV drop activation. The DELETE verb makes it a
            // deactivation.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Get Tv Mobia Option
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/TV/Mobia")]
        public async Task<OptionAmisMobiaTvModel> GetTvMobiaOptionAsync(RequestBase request)
        {
            // The Mobia option returns a single OptionAmisMobiaTvModel rather than the OptionModel
            // list the other TV getters return.
            return await client.SendAsync<OptionAmisMobiaTvModel>(request);
        }

        [Post("Options/TV/Mobia/Username")]
        public async Task ValidateTvMobiaUsernameOptionAsync(ValidateMobiaTvUsernameRequest request)
        {
            // The deserialized MobiaTvUsername is discarded and the method returns a bare Task.
            // Callers see only completion or an exception, never the response body.
            await client.SendAsync<MobiaTvUsername>(request);
        }

        /// <summary>
        /// POST on this path activates the option, while PUT on the same path changes it. Both take
        /// MobiaTvUserData, so swapping the verb attribute silently swaps the operation.
        /// </summary>
        [Post("Options/TV/Mobia")]
        public async Task<OrderResult> ActivateTvMobiaOptionAsync(MobiaTvUserData request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// PUT on the same path that POST uses for activation. Here the verb changes an existing
        /// option.
        /// </summary>
        [Put("Options/TV/Mobia")]
        public async Task<OrderResult> ChangeTvMobiaOptionAsync(MobiaTvUserData request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        [Put("Options/TV/Mobia/Pin")]
        public async Task<OrderResult> ChangeTvMobiaPinAsync(ChangeMobiaTvPinRequest request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// The route template expects a DeviceId placeholder. PUT and DELETE share this exact route
        /// and request type, so the HTTP verb alone selects change or delete.
        /// </summary>
        [Put("Options/TV/Mobia/Devices/{DeviceId}")]
		public async Task<OrderResult> ChangeTvMobiaDevicesOptionAsync(MobiaTvDeviceData request)
		{
			return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// This is the same route and request type as the device change above. Only the DELETE verb
        /// distinguishes it.
        /// </summary>
        [Delete("Options/TV/Mobia/Devices/{DeviceId}")]
        public async Task<OrderResult> DeleteTvMobiaDevicesOptionAsync(MobiaTvDeviceData request)
        {
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Activates FixedTelephony Drop Option
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Post("Options/FixedTelephony/Drop")]
        public async Task<OrderResult> ActivateFixedTelephonyDropOptionAsync(RequestBase request)
        {
            // The route has no placeholder. It shares its path with the fixed-telephony
            // deactivation below and differs only by verb.
            return await client.SendAsync<OrderResult>(request);
        }

        /// <summary>
        /// Deactivates FixedTelephony Drop Option
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Delete("Options/FixedTelephony/Drop")]
        public async Task<OrderResult> DeactivateFixedTelephonyDropOptionAsync(RequestBase request)
        {
            // This is the same path as fixed-telephony drop activation. The DELETE verb makes it a
            // deactivation.
            return await client.SendAsync<OrderResult>(request);
        }
        /// <summary>
        /// Get TV Program Sets packages
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Get("Options/Tv/ProgramSets")]
        public async Task<List<TvProgramSetsOptionModel>> GetTvProgramSetsAsync(RequestBase request)
        {
            // The unversioned route. It must stay in step with the versioned route used by
            // GetTvProgramSetsV2Async, which returns the same model type.
            return await client.SendAsync<List<TvProgramSetsOptionModel>>(request);
        }

        /// <summary>
        /// Get TV Program Sets packages
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Get("Options/Tv/ProgramSets?api-version=2.0")]
        public async Task<List<TvProgramSetsOptionModel>> GetTvProgramSetsV2Async(RequestBase request)
        {
            // The path is the same as the unversioned program-sets call. Only the api-version
            // query string differs, so a path change must be made in both places.
            return await client.SendAsync<List<TvProgramSetsOptionModel>>(request);
        }
        /// <summary>
        /// Save TV Program Sets packages
        /// </summary>
        /// <param name="request">JSON: {}</param>
        /// <returns></returns>
        [Post("Options/Tv/ProgramSets")]
        public async Task SaveTvProgramSetsAsync(SaveOptionsRequest request)
        {
            // This uses the non-generic SendAsync, so no response body is read or returned to the
            // caller.
            await client.SendAsync(request);
        }

        /// <summary>
        /// Get HBO data
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/Tv/Hbo")]
        public async Task<HboModel> GetHboData(RequestBase request)
        {
            // Returns a single HboModel rather than a list of options.
            return await client.SendAsync<HboModel>(request);
        }

        /// <summary>
        /// Get nba options
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/Nba")]
        public async Task<List<OptionModel>> GetNbaOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Get Deezer user info
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/DeezerUserInfo")]
        public async Task<DeezerUserInfoModel> GetDeezerUserInfoAsync(RequestBase request)
        {
            return await client.SendAsync<DeezerUserInfoModel>(request);
        }

        /// <summary>
        /// Gets options for Ndey tariff
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/Mobile/Ndey")]
        public async Task<List<OptionModel>> GetNdeyOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Gets options for Mobile Simpl postpaid tariff
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/Mobile/SimplPostpaid")]
        public async Task<List<OptionModel>> GetSimplPostpaidOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Save simple prepaid subscriptions
        /// </summary>
        /// <returns></returns>
        [Post("Options/SimplePrepaid/{Id}")]
        public async Task<OrderResultModel> SaveSimplePrepaidAsync(RequestId request)
        {
            // The route expects an Id placeholder. Unlike the other write methods here, this one
            // returns OrderResultModel, not OrderResult.
            return await client.SendAsync<OrderResultModel>(request);
        }

        /// <summary>
        /// Get A1Protekt mobile options
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/Mobile/A1Protekt")]
        public async Task<List<OptionModel>> GetA1ProtektOptionsAsync(RequestBase request)
        {
            return await client.SendAsync<List<OptionModel>>(request);
        }

        /// <summary>
        /// Checks if extra discount is still valid
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Post("Options/CheckExtraDiscount")]
        public async Task CheckExtraDiscountAsync(CheckExtraDiscountRequest request)
        {
            // The response has no body to return. The caller learns the outcome only from
            // completion or an exception, not from a result value.
            await client.SendAsync(request);
        }

        /// <summary>
        /// Get mio options
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Get("Options/GetMioOption")]
        public async Task<OptionMioModel> GetMioOptionAsync(RequestBase request)
        {
            // Returns a single OptionMioModel rather than a list of options.
            return await client.SendAsync<OptionMioModel>(request);
        }
    }
}
