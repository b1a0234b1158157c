/*
 * Tests the app layer: the web API service over a recording HTTP handler, the permission rules,
 * in-app search, the message hub, view model checks, and the animation helper inside a running
 * app. The Fake proxy stands in for any service interface, recording calls and answering with
 * defaults. Service() and Vm<T>() build their objects without running a constructor. They fill
 * private fields by reflection through Set, and Call invokes private methods. The tests read and
 * write static app state such as XApp.UserProfile, XApp.ApplicationConfig and the service's static
 * cache, so each test sets the statics it relies on before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.StandIn;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using CacheManager.Core;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using NORVARIO.SelfCare.App.ViewModels.General;
using NORVARIO.SelfCare.App.ViewModels.Options;
using NORVARIO.SelfCare.App.ViewModels.Payments;
using NORVARIO.SelfCare.App.ViewModels.User;
using Polly;
using Prism.Services;
using SelfCare.Host;
using SelfCare.Tests.Client;
using Xunit;

namespace SelfCare.Tests.App
{
    /// <summary>
    /// Stands in for any service interface: records each call and answers with Answer's value, or
    /// a completed task of a new instance (a Model without error; true for bool).
    /// </summary>
    public class Fake : DispatchProxy
    {
        /// <summary>
        /// Every proxied call in order, with the argument array as received; tests filter it by
        /// method name.
        /// </summary>
        public readonly List<(string Name, object[] Args)> Calls = new List<(string, object[])>();
        /// <summary>
        /// Returning null leaves the reply to Invoke's defaults; tests replace it to answer chosen
        /// methods by name.
        /// </summary>
        public Func<string, object[], object> Answer = (name, args) => null;

        /// <summary>
        /// DispatchProxy.Create requires T to be an interface. The returned object is both the T
        /// proxy and the Fake, so the cast gives the recorder for the same instance.
        /// </summary>
        public static (T Service, Fake Fake) Of<T>()
        {
            T service = Create<T, Fake>();
            return (service, (Fake)(object)service);
        }

        /// <summary>
        /// The call is recorded before Answer runs, so it is counted even when Answer throws.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add((method.Name, args));
            object value = Answer(method.Name, args);
            Type type = method.ReturnType;
            // A plain Task return ignores the answer and completes at once.
            if (type == typeof(Task)) return Task.CompletedTask;
            // Non-task return types get the answer unchanged, null included.
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(Task<>)) return value;
            Type result = type.GetGenericArguments()[0];
            // Bool is special-cased because CreateInstance would give false. Other result types
            // need a public parameterless constructor, so a null answer for Task<Model<X>> becomes
            // a new Model<X> with no error.
            value ??= result == typeof(bool) ? true : Activator.CreateInstance(result);
            // The result type is known only at run time, so Task.FromResult is closed over it by
            // reflection.
            return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(result).Invoke(null, new[] { value });
        }
    }

    /// <summary>
    /// xUnit does not run tests of one collection in parallel, which keeps the shared app statics
    /// from being changed under a running test.
    /// </summary>
    [Collection("App statics")]
    public class AppLayerTests
    {
        /// <summary>
        /// Private fields of a base class are not found through a derived type even with NonPublic,
        /// which is why Set takes the declaring type.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Pass the declaring type when the field lives on a base class; pass a null target with
        /// the type for a static field.
        /// </summary>
        private static void Set(object target, string field, object value, Type type = null) =>
            (type ?? target.GetType()).GetField(field, Any).SetValue(target, value);

        /// <summary>
        /// Lookup is by name only, so the method name must not be overloaded. Exceptions thrown
        /// inside come back wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Any).Invoke(target, args);

        /// <summary>
        /// Only service, roles, user type and status vary here. The options test calls the same
        /// constructor itself to vary two of the trailing flags, which this helper fixes at false
        /// and true.
        /// </summary>
        private static ActiveUserProfile Profile(UserType user, SubscriberServiceType service, string status = "ACTIVE", params string[] roles) =>
            new ActiveUserProfile(service, roles.ToList(), user, PricePlanType.Postpaid, "041000000", "BEN1", "BAN1", status, true, false, false, true, false);

        /// <summary>A SelfCareService on a recording HTTP handler, without retries or delays.</summary>
        private static (SelfCareService Service, FakeHandler Http, Fake Survey) Service()
        {
            var http = new FakeHandler();
            // No constructor runs, so every field the tested calls read is set below.
            var service = (SelfCareService)RuntimeHelpers.GetUninitializedObject(typeof(SelfCareService));
            // The trailing slash on the base address keeps relative request paths under /api/.
            Set(service, "_client", new WebApiClient(new HttpClient(http) { BaseAddress = new Uri("http://api.test/api/") }));
            Set(service, "_loggerService", Fake.Of<ILoggerService>().Service);
            var survey = Fake.Of<IVocSurveyClient>();
            Set(service, "_vocSurveyClient", survey.Service);
            // No-op policies make a failure return on the first attempt, so request counts equal
            // calls and no retry delay slows the tests.
            foreach (string policy in new[] { "_policyRetry3XAndLog", "_policyRetryWaitX", "_policyNoOp", "_policyExceptionsOnly" })
                Set(service, policy, Policy.NoOpAsync());
            // The cache manager is a static field, hence the null target and explicit type.
            // Rebuilding it on each call gives every test an empty cache.
            Set(null, "_cacheManager", CacheFactory.Build(p => p.WithMicrosoftMemoryCacheHandle(false)), typeof(SelfCareService));
            // Gives each service test a known signed-in mobile user.
            XApp.UserProfile = Profile(UserType.User, SubscriberServiceType.Mobile);
            return (service, http, survey.Fake);
        }

        /// <summary>A view model built without its constructor, on fake services.</summary>
        private static (T Vm, Fake Service, Fake Dialog) Vm<T>(bool confirm = true)
        {
            // Built without its constructor, the view model only has the fields set below.
            var vm = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            var service = Fake.Of<ISelfCareService>();
            var dialog = Fake.Of<IPageDialogService>();
            // Only the four-argument alert overload (title, message, accept, cancel) gets confirm.
            // Every other dialog call falls back to Invoke's defaults.
            dialog.Fake.Answer = (name, args) => args.Length == 4 ? (object)confirm : null;
            // The three injected fields are declared on the common base class.
            Type bas = typeof(NORVARIO.SelfCare.App.ViewModels.ViewModelBase);
            Set(vm, "_selfCareService", service.Service, bas);
            Set(vm, "_dialogService", dialog.Service, bas);
            Set(vm, "_loggerService", Fake.Of<ILoggerService>().Service, bas);
            return (vm, service.Fake, dialog.Fake);
        }

        [Fact]
        public async Task ClientErrors_BecomeTheServersCodeAndText_MaxCodesKeepTheRawMessage_OthersAreTechnical()
        {
            var (service, http, _) = Service();
            // A 400 body carrying a code and a localized message should give that code with the
            // localized text.
            http.Answer = _ => FakeHandler.Reply(HttpStatusCode.BadRequest, "{\"ErrorCode\":\"WrongUsernamePassword\",\"ErrorMessage\":\"raw\",\"LocalizedErrorMessage\":\"napačno geslo\"}");
            Model<bool> wrong = await service.DeleteUserAsync("x");
            // For a code starting with MAX, the raw ErrorMessage is kept instead of the localized
            // one.
            http.Answer = _ => FakeHandler.Reply(HttpStatusCode.BadRequest, "{\"ErrorCode\":\"MAX115\",\"ErrorMessage\":\"raw\",\"LocalizedErrorMessage\":\"lokalno\"}");
            Model<bool> max = await service.DeleteUserAsync("x");
            // A transport exception carries no server code and should map to TechnicalError.
            http.Answer = _ => throw new HttpRequestException("down");
            Model<bool> down = await service.DeleteUserAsync("x");

            Assert.True(wrong.HasError);
            Assert.Equal(("WrongUsernamePassword", "napačno geslo"), (wrong.ErrorCode, wrong.ErrorDescription));
            Assert.Equal(("MAX115", "raw"), (max.ErrorCode, max.ErrorDescription));
            Assert.Equal("TechnicalError", down.ErrorCode);
            // Only the first request's body is checked: the argument goes out as the Password JSON
            // property.
            Assert.Contains("\"Password\":\"x\"", http.Calls[0].Body);
            Assert.EndsWith("/UserAccount/DeleteSSOAccount", http.Calls[0].Request.RequestUri.AbsolutePath);
        }

        [Fact]
        public async Task CachedCalls_HitTheServerOnce_UntilTheCacheIsDropped_AndFailuresAreNotCached()
        {
            var (service, http, _) = Service();
            // A 500 answer first, to show that a failure is not stored in the cache.
            http.Answer = _ => FakeHandler.Reply(HttpStatusCode.InternalServerError, "{}");
            Assert.True((await service.GetPostpaidPackageListAsync()).HasError);
            http.Answer = _ => FakeHandler.Reply(HttpStatusCode.OK, "[{\"Id\":\"P1\"}]");

            await service.GetPostpaidPackageListAsync();
            Model<List<Bravinor.A1.SelfCare.Model.Packages.PackagePostpaidModel>> cached = await service.GetPostpaidPackageListAsync();
            service.InvalidateAllCaches();
            await service.GetPostpaidPackageListAsync();

            Assert.Equal("P1", cached.Result.Single().Id);
            // Three requests: the failed one, the first success, none for the cached read, and one
            // after InvalidateAllCaches.
            Assert.Equal(3, http.Calls.Count);
        }

        [Fact]
        public async Task Discount_IsActivatedWithCodeAndOffer_AndAnUnknownCodeComesBackAsItsErrorCode()
        {
            var (service, http, _) = Service();
            http.Answer = _ => FakeHandler.Reply(HttpStatusCode.BadRequest, "{\"ErrorCode\":\"PromotionCodeNotFound\"}");

            // The promotion code goes in the JSON body and the offer id in the path, as the
            // asserts below check.
            Model<OrderResult> result = await service.ActivateDiscount("POLETJE", "O77");

            Assert.Equal("PromotionCodeNotFound", result.ErrorCode);
            Assert.Equal(HttpMethod.Post, http.Single.Request.Method);
            Assert.EndsWith("/Options/Mobile/Discount/O77", http.Single.Request.RequestUri.AbsolutePath);
            Assert.Contains("\"PromotionCode\":\"POLETJE\"", http.Single.Body);
        }

        [Fact]
        public async Task PausedSurvey_IsNotRequestedAgain()
        {
            var (service, _, survey) = Service();
            // Survey requests happen only when the configuration enables them.
            XApp.ApplicationConfig = new AppConfiguration { VocSurveyEnabled = true };

            await service.GetVocSurvey();
            await service.PauseVocSurvey();
            Model<NORVARIO.SelfCare.App.Domain.VocSurvey.VocSurvey> paused = await service.GetVocSurvey();

            // After the pause, the second request returns an error without reaching the survey
            // client.
            Assert.Single(survey.Calls, c => c.Name == "GetSurvey");
            Assert.True(paused.HasError);
        }

        [Fact]
        public void Permissions_FollowUserTypeRolesServiceAndLineStatus()
        {
            // With no signed-in profile, the menu item is hidden.
            XApp.UserProfile = null;
            Assert.False(AppUserPermissions.IsPackagesItemVisible());

            XApp.UserProfile = Profile(UserType.Prepaid, SubscriberServiceType.Prepaid);
            Assert.True(AppUserPermissions.IsTopUpItemVisible());
            Assert.False(AppUserPermissions.IsInvoicesItemVisible());

            XApp.UserProfile = Profile(UserType.User, SubscriberServiceType.Postpaid);
            Assert.True(AppUserPermissions.IsInvoicesItemVisible() && AppUserPermissions.IsMyDeviceItemVisible() && AppUserPermissions.IsOptionGroupVisible());
            Assert.False(AppUserPermissions.IsTopUpItemVisible());

            // The same postpaid user with a CLOSED line loses packages and device items.
            XApp.UserProfile = Profile(UserType.User, SubscriberServiceType.Postpaid, "CLOSED");
            Assert.False(AppUserPermissions.IsPackagesItemVisible() || AppUserPermissions.IsMyDeviceItemVisible());

            // A business user with the User_Limited role sees neither packages and options nor the
            // GDPR item.
            XApp.UserProfile = Profile(UserType.Business, SubscriberServiceType.Mobile, "ACTIVE", "User_Limited");
            Assert.False(AppUserPermissions.IsPackagesAndOptionGroupVisible() || AppUserPermissions.IsGdprMenuItemVisible());

            // A residential fixed-line admin counts as owner-or-admin but still gets no options
            // group.
            XApp.UserProfile = Profile(UserType.Residential, SubscriberServiceType.Fixed, "ACTIVE", "User_Admin");
            Assert.True(AppUserPermissions.IsResidentialMsisdnOwnerOrAdmin());
            Assert.False(AppUserPermissions.IsOptionGroupVisible());
        }

        [Fact]
        public async Task Search_RanksVisibleEntriesByBestTagDiceTimesWeight_AboveTheThreshold()
        {
            // Hidden is excluded by IsVisible even though its tag matches exactly. Weight 2 lifts
            // the partial match "racuni" above the exact but differently cased "Racun". "paket"
            // falls below the threshold.
            XApp.InAppSearchList = new List<InAppSearchEntry>
            {
                new InAppSearchEntry { PageName = "Invoices", Tags = new List<string> { "Racun" } },
                new InAppSearchEntry { PageName = "PaymentSettings", Tags = new List<string> { "racuni", "placilo" }, Weight = 2 },
                new InAppSearchEntry { PageName = "Hidden", Tags = new List<string> { "racun" }, IsVisible = false },
                new InAppSearchEntry { PageName = "PackagesPage", Tags = new List<string> { "paket" } },
            };
            // Only the static list set above feeds the search here; no constructor runs.
            var vm = (InAppSearchViewModel)RuntimeHelpers.GetUninitializedObject(typeof(InAppSearchViewModel));

            await vm.UpdateSearchResults("racun", CancellationToken.None);

            Assert.Equal(new[] { "PaymentSettings", "Invoices" }, vm.SearchResults.Select(e => e.PageName));
        }

        [Fact]
        public void Sms_CodeFromTheReceiver_ReachesTheLoginScreensSubscription()
        {
            object login = new object();
            string received = null;
            // The subscription uses SmsReceived while the notification uses OtpCode, so the test
            // shows a code notified under one key reaches subscribers of the other.
            HelperFunctions.Subscribe<string>(login, SmsData.SmsReceived, code => received = code);

            HelperFunctions.Notify(SmsData.OtpCode, "123456");

            Assert.Equal("123456", received);
        }

        [Fact]
        public void Login_NeedsUsernameAndPassword_AndTranslatesItsErrorCodes()
        {
            var (vm, _, _) = Vm<LoginViewModel>();
            Set(vm, "_username", "ana");
            // A whitespace-only password counts as missing, so the command stays disabled.
            Set(vm, "_password", " ");
            Assert.False((bool)Call(vm, "LoginCommand_CanExecute"));
            Set(vm, "_password", "geslo");
            Assert.True((bool)Call(vm, "LoginCommand_CanExecute"));

            // A wrong password and an invalid request translate to the same user text.
            Assert.Equal(Call(vm, "TranslateErrorCode", "WrongUsernamePassword"), Call(vm, "TranslateErrorCode", "ModelStateNotValid"));
            Assert.Equal("sms koda ni pravilna!", Call(vm, "TranslateErrorCode", "WrongSmsVerificationCode"));
            // An unknown code is shown with itself in brackets before the text.
            Assert.StartsWith("[X12]\n", (string)Call(vm, "TranslateErrorCode", "X12"));
        }

        [Theory]
        [InlineData("+386 41 123 456", "40", "041123456")]
        [InlineData("041 123 456", "1", "041123456")]
        [InlineData("041 123 456", "41", null)]
        [InlineData("41 123 456", "5", null)]
        public void TopUpTransfer_NormalisesTheNumber_AndTakes1To40(string number, string amount, string sent)
        {
            var (vm, service, _) = Vm<TopUpTransferViewModel>();
            // Answering validation with an error ends the flow after that call, so only the
            // validation arguments are checked.
            service.Answer = (name, args) => name == "ValidateTopUpTransfer" ? new Model<Bravinor.A1.SelfCare.Model.OrderResultModel> { HasError = true, ErrorCode = "OrderInProgress" } : null;
            Set(vm, "_phoneNumber", number);
            Set(vm, "_amount", amount);

            Call(vm, "SendData_Execute");

            // Null when validation was never called, meaning the input was rejected first.
            var validate = service.Calls.Where(c => c.Name == "ValidateTopUpTransfer").Select(c => c.Args).SingleOrDefault();
            Assert.Equal(sent, (string)validate?[0]);
            // The amount string reaches the service as a double, e.g. "40" becomes 40.0.
            if (sent != null) Assert.Equal(double.Parse(amount), (double)validate[1]);
        }

        [Theory]
        [InlineData("O216", "", false, "", "Email")]
        [InlineData("O216", "ana@example.si", false, "", null)]
        [InlineData("O214", "", true, "38641234567", "Phone")]
        [InlineData("O214", "", true, "041234567", null)]
        [InlineData("O217", "", false, "", "Sms")]
        public void BillType_NeedsEmailForEBill_ANineDigitNumberForReminders_AndTheReminderForO217(string type, string email, bool reminder, string number, string error)
        {
            // Dialogs answer false, so valid input stops at the confirmation, and no dialog
            // appears when a field check fails.
            var (vm, _, dialog) = Vm<BillTypeSettingsViewModel>(confirm: false);
            // The stored bill type O215 differs from every type the cases choose.
            Set(vm, "_billTypeModel", new BillTypeModel { BillTypeId = "O215" });
            Set(vm, "_billType", type);
            Set(vm, "_email", email);
            Set(vm, "_smsReminder", reminder);
            Set(vm, "_smsNumber", number);

            Call(vm, "SaveData_Execute");

            Assert.Equal(error == "Email", vm.EmailShowError);
            Assert.Equal(error == "Phone", vm.PhoneNumberShowError);
            Assert.Equal(error == "Sms", vm.SmsMandatoryShowError);
            // A dialog is shown only when no field error was raised.
            Assert.Equal(error == null, dialog.Calls.Any());
        }

        [Fact]
        public void Options_RailwayUsersGetData_OthersDataPlusOtherOptionOnlyWithIncomingSms()
        {
            List<OptionTypeEnum> Options(bool railway, bool incomingSms)
            {
                // The two trailing flags after the railway one vary per case. The rest of the
                // profile is a postpaid cable user on mobile telephony with no roles.
                XApp.UserProfile = new ActiveUserProfile(SubscriberServiceType.MobileTelephony, new List<string>(), UserType.CableUser,
                    PricePlanType.Postpaid, "041000000", "BEN1", "BAN1", "ACTIVE", true, false, railway, incomingSms, false);
                var (vm, service, _) = Vm<OptionsViewModel>();
                // The profile answer makes the customer postpaid, matching the price plan in
                // XApp.UserProfile.
                service.Answer = (name, args) => name == "GetCustomerProfileAsync" ? new Model<ProfileDataModel> { Result = new ProfileDataModel { PackageType = PricePlanType.Postpaid } } : null;
                Call(vm, "GetOptionsList");
                return vm.OptionItems.Select(o => o.OptionType).ToList();
            }

            Assert.Equal(new[] { OptionTypeEnum.Data }, Options(railway: true, incomingSms: true));
            Assert.Equal(new[] { OptionTypeEnum.Data }, Options(railway: false, incomingSms: false));
            Assert.Equal(new[] { OptionTypeEnum.Data, OptionTypeEnum.OtherOption }, Options(railway: false, incomingSms: true));
        }

        [Fact]
        public void Animation_AbortedWhileItsFinishedCallbackStartsAnotherUnderItsName_EndsOnceAndTheNewOneRunsToItsEnd()
        {
            using AppSession app = AppSession.Start(false);
            var box = new Xamarin.Forms.BoxView();
            var ends = new List<bool>();
            Phone.Ui.Invoke(() =>
            {
                // The first animation is long enough that only the abort below can end it.
                box.CyvotorAnimate("Grow", v => { }, length: 60000, finished: (v, aborted) =>
                {
                    ends.Add(aborted);
                    // Only the first end starts the second animation, so each callback runs once
                    // and the list ends at two entries.
                    if (ends.Count == 1) box.CyvotorAnimate("Grow", v2 => { }, length: 50, finished: (v2, aborted2) => ends.Add(aborted2));
                });
                // Aborting inside the same UI step runs the first finished callback while the name
                // is still being released.
                CyvotorAnimationExtension.AbortAnimation(box, "Grow");
            });

            // Waits up to ten seconds for the 50 ms replacement to finish on the UI loop.
            Assert.True(AppSession.Until(() => ends.Count >= 2, 10), "the new animation did not end");
            AppSession.Settle();
            // The list is read on the UI loop, where the callbacks append. The expected order is
            // the abort first, then a normal end.
            Assert.Equal(new[] { true, false }, Phone.Ui.Invoke(() => ends.ToArray()));
        }
    }
}
