/*
 * Declares the async contract for reading, activating and deactivating options, grouped by
 * category. Most categories follow one triple: a Get method takes a RequestBase and returns a List
 * of OptionModel, an Activate method takes an ActivateOptionRequest, and a Deactivate method takes
 * a DeactivateOptionRequest, with both changes returning an OrderResult. Several members break
 * that pattern: some use their own request or result types, one takes no request at all, and some
 * categories offer only a read. The interface holds no state and fixes no call order, so each
 * member stands on its own.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    /// <summary>
    /// Every member returns a Task for the caller to await. The members that return a bare Task
    /// give back no data, so their outcome is visible only as completion or as a faulted task.
    /// </summary>
    public interface IOptions
    {       
       
        #region ActivateOptionV2Request

        /// <summary>
        /// Unlike the category-named Activate members below, this one has no category in its name
        /// and takes its own ActivateOptionV2Request. It still returns the same OrderResult, so
        /// callers can handle both kinds of result alike.
        /// </summary>
        Task<Model.OrderResult> ActivateOptionAsync(Model.Options.ActivateOptionV2Request request);

        #endregion

        #region DeactivateOptionV2Request

        /// <summary>
        /// Counterpart of ActivateOptionAsync, taking DeactivateOptionV2Request. The two V2 request
        /// types are distinct, so one cannot be passed where the other is expected.
        /// </summary>
        Task<Model.OrderResult> DeactivateOptionAsync(Model.Options.DeactivateOptionV2Request request);

        #endregion
        #region GetCallOptions

        /// <summary>
        /// First of the per-category reads: a plain RequestBase goes in and a List of OptionModel
        /// comes out. The same shape repeats for messages, data, discount, roaming and the other
        /// Get...Options members, so code that renders one of these lists can render any of them.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetCallOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateCallOption

        /// <summary>
        /// Takes the shared ActivateOptionRequest used by most category Activate members. Because
        /// the request type is the same, the category is chosen only by which method is called.
        /// </summary>
        Task<Model.OrderResult> ActivateCallOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateCallOption

        /// <summary>
        /// Every later Deactivate...Option member takes this same DeactivateOptionRequest, except
        /// the two drop options, which take only a RequestBase.
        /// </summary>
        Task<Model.OrderResult> DeactivateCallOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetMessagesOptions

        /// <summary>
        /// Message options: a full read, activate and deactivate triple over the shared request
        /// types.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetMessagesOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateMessagesOption

        Task<Model.OrderResult> ActivateMessagesOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateMessagesOption

        Task<Model.OrderResult> DeactivateMessagesOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetDataOptions

        Task<List<Model.Options.OptionModel>> GetDataOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateDataOption

        Task<Model.OrderResult> ActivateDataOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateDataOption

        Task<Model.OrderResult> DeactivateDataOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetDiscountOptions

        /// <summary>
        /// Discount options are read with the common shape, but their activation uses a dedicated
        /// request type, and this interface has no Deactivate member for them.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetDiscountOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateDiscountOption

        /// <summary>
        /// ActivateOptionDiscountRequest replaces the shared ActivateOptionRequest here, so a
        /// caller built around the shared type needs a separate path for discounts.
        /// </summary>
        Task<Model.OrderResult> ActivateDiscountOptionAsync(Model.Options.ActivateOptionDiscountRequest request);

        #endregion

        #region GetRoamingOptions

        /// <summary>
        /// Roaming options form a full triple here, apart from IRoaming, whose members return
        /// countries, operators and prices.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetRoamingOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateRoamingOption

        Task<Model.OrderResult> ActivateRoamingOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateRoamingOption

        Task<Model.OrderResult> DeactivateRoamingOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetOtherOptions

        /// <summary>
        /// Three "other" groups follow: plain, Lineusername and Ultra. Each is a full triple with
        /// identical signatures, so only the method chosen tells them apart.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetOtherOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateOtherOption

        Task<Model.OrderResult> ActivateOtherOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateOtherOption

        Task<Model.OrderResult> DeactivateOtherOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetOtherLineusernameOption

        Task<List<Model.Options.OptionModel>> GetOtherLineusernameOptionAsync(Model.RequestBase request);

        #endregion

        #region ActivateOtherLineusernameOption

        Task<Model.OrderResult> ActivateOtherLineusernameOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateOtherLineusernameOption

        Task<Model.OrderResult> DeactivateOtherLineusernameOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetOtherUltraOptions

        Task<List<Model.Options.OptionModel>> GetOtherUltraOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateOtherUltraOption

        Task<Model.OrderResult> ActivateOtherUltraOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateOtherUltraOption

        Task<Model.OrderResult> DeactivateOtherUltraOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetMobilePaymentOptions

        Task<List<Model.Options.OptionModel>> GetMobilePaymentOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateMobilePaymentOption

        Task<Model.OrderResult> ActivateMobilePaymentOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateMobilePaymentOption

        Task<Model.OrderResult> DeactivateMobilePaymentOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetPlayOptions

        Task<List<Model.Options.OptionModel>> GetPlayOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivatePlayOption

        Task<Model.OrderResult> ActivatePlayOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivatePlayOption

        Task<Model.OrderResult> DeactivatePlayOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetPrepaidOptions

        /// <summary>
        /// Prepaid options come in three families, plain, A1Play and Bundle, and each has the full
        /// triple over the shared request types.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetPrepaidOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivatePrepaidOption

        Task<Model.OrderResult> ActivatePrepaidOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivatePrepaidOption

        Task<Model.OrderResult> DeactivatePrepaidOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetPrepaidA1PlayOptions

        Task<List<Model.Options.OptionModel>> GetPrepaidA1PlayOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivatePrepaidA1PlayOption

        Task<Model.OrderResult> ActivatePrepaidA1PlayOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivatePrepaidA1PlayOption

        Task<Model.OrderResult> DeactivatePrepaidA1PlayOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetPrepaidBundleOptions

        Task<List<Model.Options.OptionModel>> GetPrepaidBundleOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivatePrepaidBundleOption

        Task<Model.OrderResult> ActivatePrepaidBundleOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivatePrepaidBundleOption

        Task<Model.OrderResult> DeactivatePrepaidBundleOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetPublicAdministrationOptions

        Task<List<Model.Options.OptionModel>> GetPublicAdministrationOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivatePublicAdministrationOption

        Task<Model.OrderResult> ActivatePublicAdministrationOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivatePublicAdministrationOption

        Task<Model.OrderResult> DeactivatePublicAdministrationOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetTvThemeOptions

        /// <summary>
        /// The TV groups start here. Theme, exclusive programs, VOD, other and BusTv each offer
        /// read, activate and deactivate, while UltraTv and Xplore offer only a read.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetTvThemeOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateTvThemeOption

        Task<Model.OrderResult> ActivateTvThemeOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateTvThemeOption

        Task<Model.OrderResult> DeactivateTvThemeOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetTvExclusiveProgramsOptions

        Task<List<Model.Options.OptionModel>> GetTvExclusiveProgramsOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateTvExclusiveProgramsOption

        Task<Model.OrderResult> ActivateTvExclusiveProgramsOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateTvExclusiveProgramsOption

        Task<Model.OrderResult> DeactivateTvExclusiveProgramsOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetTvVodOptions

        /// <summary>
        /// The VOD group also includes HasVoyoAsync directly below and GetVoyoCouponAsync further
        /// down.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetTvVodOptionsAsync(Model.RequestBase request);

        #endregion

        #region HasVoyo

        /// <summary>
        /// Takes no request at all, unlike every other read in this interface, and returns a
        /// HasVoyoResponse rather than an option list.
        /// </summary>
        Task<Model.Options.HasVoyoResponse> HasVoyoAsync();

        #endregion

        #region ActivateTvVodOption

        Task<Model.OrderResult> ActivateTvVodOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateTvVodOption

        Task<Model.OrderResult> DeactivateTvVodOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetTvOtherOptions

        Task<List<Model.Options.OptionModel>> GetTvOtherOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateTvOtherOption

        Task<Model.OrderResult> ActivateTvOtherOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateTvOtherOption

        Task<Model.OrderResult> DeactivateTvOtherOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetBusTvOptions

        Task<List<Model.Options.OptionModel>> GetBusTvOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateBusTvOption

        Task<Model.OrderResult> ActivateBusTvOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateBusTvOption

        Task<Model.OrderResult> DeactivateBusTvOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region GetUltraTvOptions

        /// <summary>
        /// Read-only group: there is no Activate or Deactivate member for UltraTv options, and the
        /// same holds for Xplore below.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetUltraTvOptionsAsync(Model.RequestBase request);

        #endregion

        #region GetXploreTvOptions

        Task<List<Model.Options.OptionModel>> GetXploreTvOptionsAsync(Model.RequestBase request);

        #endregion

        #region GetInternetSpeedsOptions

        /// <summary>
        /// Internet speed options use the full triple with the shared request types.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetInternetSpeedsOptionsAsync(Model.RequestBase request);

        #endregion

        #region ActivateInternetSpeedsOption

        Task<Model.OrderResult> ActivateInternetSpeedsOptionAsync(Model.Options.ActivateOptionRequest request);

        #endregion

        #region DeactivateInternetSpeedsOption

        Task<Model.OrderResult> DeactivateInternetSpeedsOptionAsync(Model.Options.DeactivateOptionRequest request);

        #endregion

        #region ActivateTvDropOption

        /// <summary>
        /// Activating the TV drop option takes only a RequestBase, with no option request, and
        /// there is no matching Get member. The fixed-telephony drop pair below has the same shape.
        /// </summary>
        Task<Model.OrderResult> ActivateTvDropOptionAsync(Model.RequestBase request);

        #endregion

        #region DeactivateTvDropOption

        Task<Model.OrderResult> DeactivateTvDropOptionAsync(Model.RequestBase request);

        #endregion

        #region GetTvMobiaOption

        /// <summary>
        /// Mobia TV is handled as one option rather than a list, so this returns a single
        /// OptionAmisMobiaTvModel. The members that follow cover username validation, activation,
        /// change, PIN change, and device change or removal.
        /// </summary>
        Task<Model.Options.OptionAmisMobiaTvModel> GetTvMobiaOptionAsync(Model.RequestBase request);

        #endregion

        #region ValidateTvMobiaUsernameOption

        /// <summary>
        /// Returns a bare Task, so the only outcome a caller can observe is completion or a faulted
        /// task. No other member uses this request type.
        /// </summary>
        Task ValidateTvMobiaUsernameOptionAsync(Model.Options.ValidateMobiaTvUsernameRequest request);

        #endregion

        #region ActivateTvMobiaOption

        /// <summary>
        /// Activation and ChangeTvMobiaOptionAsync both take MobiaTvUserData, so the same user-data
        /// object can feed either call.
        /// </summary>
        Task<Model.OrderResult> ActivateTvMobiaOptionAsync(Model.Options.MobiaTvUserData request);

        #endregion

        #region ChangeTvMobiaOption

        Task<Model.OrderResult> ChangeTvMobiaOptionAsync(Model.Options.MobiaTvUserData request);

        #endregion

        #region ChangeTvMobiaPin

        /// <summary>
        /// The PIN change takes its own ChangeMobiaTvPinRequest instead of the user-data type.
        /// </summary>
        Task<Model.OrderResult> ChangeTvMobiaPinAsync(Model.Options.ChangeMobiaTvPinRequest request);

        #endregion

        #region ChangeTvMobiaDevicesOption

        /// <summary>
        /// Changing and deleting devices both take MobiaTvDeviceData; only the method chosen
        /// decides whether the devices are changed or removed.
        /// </summary>
        Task<Model.OrderResult> ChangeTvMobiaDevicesOptionAsync(Model.Options.MobiaTvDeviceData request);

        #endregion

        #region DeleteTvMobiaDevicesOption

        Task<Model.OrderResult> DeleteTvMobiaDevicesOptionAsync(Model.Options.MobiaTvDeviceData request);

        #endregion

        #region ActivateFixedTelephonyDropOption

        /// <summary>
        /// Follows the same RequestBase-only pattern as the TV drop pair, again with no Get member.
        /// </summary>
        Task<Model.OrderResult> ActivateFixedTelephonyDropOptionAsync(Model.RequestBase request);

        #endregion

        #region DeactivateFixedTelephonyDropOption

        Task<Model.OrderResult> DeactivateFixedTelephonyDropOptionAsync(Model.RequestBase request);

        #endregion

        #region GetTvProgramSetsAsync

        /// <summary>
        /// The V1 and V2 program-set reads share request and result types, so moving a caller
        /// between them changes no types. SaveTvProgramSetsAsync takes a SaveOptionsRequest and
        /// returns a bare Task.
        /// </summary>
        Task<List<Model.Options.TvProgramSetsOptionModel>> GetTvProgramSetsAsync(Model.RequestBase request);

        #endregion

        #region GetTvProgramSetsV2Async

        Task<List<Model.Options.TvProgramSetsOptionModel>> GetTvProgramSetsV2Async(Model.RequestBase request);

        #endregion

        #region SaveTvProgramSetsAsync

        Task SaveTvProgramSetsAsync(Model.Options.SaveOptionsRequest request);

        #endregion

        #region GetHboData

        /// <summary>
        /// Returns a single HboModel rather than an option list.
        /// </summary>
        Task<Model.Options.HboModel> GetHboData(Model.RequestBase request);

        #endregion

        #region GetVoyoCouponAsync
        /// <summary>
        /// Returns a Model.CouponModel from outside the Options namespace, unlike the option reads
        /// around it.
        /// </summary>
        Task<Model.CouponModel> GetVoyoCouponAsync(Model.RequestBase request);

        #endregion

        #region GetNbaOptionsAsync

        /// <summary>
        /// Nba, Ndey, SimplPostpaid and A1Protekt are read-only in this interface, and each returns
        /// the common option list.
        /// </summary>
        Task<List<Model.Options.OptionModel>> GetNbaOptionsAsync(Model.RequestBase request);

        #endregion

        #region GetDeezerUserInfoAsync

        /// <summary>
        /// Returns a single DeezerUserInfoModel, not an option list.
        /// </summary>
        Task<Model.Options.DeezerUserInfoModel> GetDeezerUserInfoAsync(Model.RequestBase request);

        #endregion

        #region GetNdeyOptionsAsync

        Task<List<Model.Options.OptionModel>> GetNdeyOptionsAsync(Model.RequestBase request);

        #endregion

        #region SaveSimplePrepaidAsync

        /// <summary>
        /// Takes a RequestId rather than a RequestBase and returns OrderResultModel, a different
        /// type from the OrderResult the Activate members return.
        /// </summary>
        Task<Model.OrderResultModel> SaveSimplePrepaidAsync(Model.RequestId request);

        #endregion

        #region GetSimplPostpaidOptionsAsync

        Task<List<Model.Options.OptionModel>> GetSimplPostpaidOptionsAsync(Model.RequestBase request);

        #endregion

        #region GetA1ProtektOptionsAsync

        Task<List<Model.Options.OptionModel>> GetA1ProtektOptionsAsync(Model.RequestBase request);

        #endregion

        #region CheckExtraDiscountAsync

        /// <summary>
        /// Bare Task result: a caller learns only whether the check completed or faulted.
        /// </summary>
        Task CheckExtraDiscountAsync(Model.Options.CheckExtraDiscountRequest request);

        #endregion

        #region GetMioOptionAsync

        /// <summary>
        /// Returns a single OptionMioModel rather than an option list.
        /// </summary>
        Task<Model.Options.OptionMioModel> GetMioOptionAsync(Model.RequestBase request);

        #endregion
    }
}
