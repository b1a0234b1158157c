/*
 * Exercises WebApiClient end to end against an in-memory HttpMessageHandler, with no network
 * involved. Each test drives one or more client calls, then inspects what was recorded (method,
 * path and query, headers, JSON body) or what the client returned. FakeHandler records every
 * request together with its body read as text, and answers through a delegate that tests can
 * replace and that defaults to 200 with "{}". xUnit builds a new class instance per test, so each
 * test gets its own handler, client and call list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.CallSettings;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using Bravinor.A1.SelfCare.Model.PrepaidGroups;
using Bravinor.A1.SelfCare.Model.Usage;
using Xunit;

namespace SelfCare.Tests.Client
{
    /// <summary>
    /// Records every request and answers it through <see cref="Answer"/>; no network.
    /// </summary>
    internal sealed class FakeHandler : HttpMessageHandler
    {
        /// <summary>
        /// Concurrent sends add to this list (see the token refresh test), hence the lock in
        /// SendAsync; tests index it in the order the sends were recorded.
        /// </summary>
        public readonly List<(HttpRequestMessage Request, string Body)> Calls = new List<(HttpRequestMessage, string)>();

        /// <summary>
        /// Tests replace this delegate to choose the status and body per request; it is read at
        /// send time, so a change applies to every later call.
        /// </summary>
        public Func<HttpRequestMessage, HttpResponseMessage> Answer = _ => Reply(HttpStatusCode.OK, "{}");

        /// <summary>
        /// Wraps the JSON as UTF-8 "application/json" content, the form the client's JSON readers
        /// receive from a real server.
        /// </summary>
        public static HttpResponseMessage Reply(HttpStatusCode status, string json) =>
            new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };

        /// <summary>
        /// Fails the test unless exactly one request was sent, then returns that request.
        /// </summary>
        public (HttpRequestMessage Request, string Body) Single => Assert.Single(Calls);

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The body is read before answering so assertions can check it as text; requests
            // without content record null, which is how a GET or a bodiless DELETE shows up.
            string body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            lock (Calls) Calls.Add((request, body));
            // Forces the send to complete asynchronously, so calls started together really overlap
            // rather than finishing one by one.
            await Task.Yield();
            return Answer(request);
        }
    }

    /// <summary>
    /// Shares the collection with ModelLogicTests because client calls build query strings through
    /// the same static buffer, and tests in one collection do not run in parallel.
    /// </summary>
    [Collection("ModelExtensions static buffer")]
    public class RestClientTests
    {
        private readonly FakeHandler _handler = new FakeHandler();
        private readonly WebApiClient _client;

        public RestClientTests()
        {
            // The base address ends in "/api/", so relative routes resolve beneath it, which is
            // why every expected path starts with "/api/".
            _client = new WebApiClient(new HttpClient(_handler) { BaseAddress = new Uri("http://api.test/api/") });
        }

        /// <summary>
        /// PathAndQuery keeps the escaping, so asserted URLs show sequences such as "%20" and
        /// "%2F".
        /// </summary>
        private string Url(int i = 0) => _handler.Calls[i].Request.RequestUri.PathAndQuery;

        /// <summary>
        /// Returns null when the header is absent and joins repeated values with commas.
        /// </summary>
        private static string Header(HttpRequestMessage request, string name) =>
            request.Headers.TryGetValues(name, out IEnumerable<string> values) ? string.Join(",", values) : null;

        [Fact]
        public async Task Get_TakesRouteFromAttribute_FillsPlaceholder_AndContinuesTheRoutesQuery()
        {
            // The Id holds a space and a slash, so the expected path shows the whole value escaped
            // as one segment ("7%20a%2Fb"). Service and ServiceType follow the route's own
            // "api-version=2.0" after '&', with the enum written by its name.
            await _client.Packages().GetPostpaidPlanV2Async(new GetPackageRequest { Id = "7 a/b", Service = "040", ServiceType = SubscriberServiceType.Tv });

            Assert.Equal(HttpMethod.Get, _handler.Single.Request.Method);
            Assert.Equal("/api/PostpaidPlans/7%20a%2Fb?api-version=2.0&Service=040&ServiceType=Tv", Url());
            Assert.Null(_handler.Single.Body);
        }

        [Fact]
        public async Task Get_RouteEndingInAmpersand_GetsNoSecondAmpersand()
        {
            _handler.Answer = _ => FakeHandler.Reply(HttpStatusCode.OK, "[]");
            // The route for this call already ends in '&', so the expected URL has a single '&'
            // between "version=v4" and "Ban", and "B 1" is escaped to "B%201".
            await _client.Usage().GetUsageOverviewGOU4Async(new RequestBase { Ban = "B 1", ServiceType = SubscriberServiceType.Mobile });

            Assert.Equal("/api/Usage/overview?version=v4&Ban=B%201&ServiceType=Mobile", Url());
        }

        [Fact]
        public async Task Get_ExplicitQueryString_ReplacesTheBuiltQuery()
        {
            DetailedUsageFilter filter = new DetailedUsageFilter { Service = "040", Page = 2 };

            // The filter supplies its own query, so the expected URL is the bare route plus
            // filter.ToQueryString(), with nothing else added.
            await _client.Usage().GetUsageDetailedAsync(filter);

            Assert.Equal("/api/Usage/detailed" + filter.ToQueryString(), Url());
        }

        [Fact]
        public async Task PostAndPut_SendTheRequestAsJson_WithoutQuery()
        {
            await _client.GetToken(new GetTokenRequest { Username = "ana" });
            // ChangePackage puts Id into the route and sends the whole request as a JSON body; the
            // expected URLs carry no query at all.
            await _client.Packages().ChangePackage(new ChangePackageRequest { Id = "P9", ZpizCode = "Z" });

            Assert.Equal(HttpMethod.Post, _handler.Calls[0].Request.Method);
            Assert.Equal("/api/Auth/Token", Url(0));
            Assert.Contains("\"Username\":\"ana\"", _handler.Calls[0].Body);
            Assert.Equal(HttpMethod.Put, _handler.Calls[1].Request.Method);
            Assert.Equal("/api/PostpaidPlans/P9", Url(1));
            Assert.Contains("\"ZpizCode\":\"Z\"", _handler.Calls[1].Body);
        }

        [Fact]
        public async Task Delete_SendsBodyOnlyWhenItsFlagSaysSo_OtherwiseAQuery()
        {
            // Both calls take the same request type, yet the first sends its fields as a query
            // with no body, while the second sends a JSON body and an exact path without any
            // query.
            await _client.Options().DeactivateCallOptionAsync(new DeactivateOptionRequest { ProductId = "p1", Ban = "B" });
            await _client.Options().DeactivatePrepaidBundleOptionAsync(new DeactivateOptionRequest { ProductId = "p2", Ban = "B" });

            Assert.Equal(HttpMethod.Delete, _handler.Calls[0].Request.Method);
            Assert.StartsWith("/api/Options/Mobile/Calls/p1?Ban=B", Url(0));
            Assert.Null(_handler.Calls[0].Body);
            Assert.Equal("/api/Options/Mobile/Prepaid/Bundle/p2", Url(1));
            Assert.Contains("\"ProductId\":\"p2\"", _handler.Calls[1].Body);
        }

        [Fact]
        public async Task Bearer_OnAuthenticatedCalls_NotOnAnonymousOrAuthFalse()
        {
            // A token is set before all three calls; only the first, authenticated call is
            // expected to carry it, while the health check reset and the MGM eligibility call go
            // without an Authorization header.
            _client.Token = "tok";
            await _client.Usage().GetUsageAnalysisAsync(new RequestBase());
            await _client.ResetHealthCheckAsync();
            await _client.Mgm().MgmIsEligibleAsync(new RequestBase());

            Assert.Equal("Bearer tok", _handler.Calls[0].Request.Headers.Authorization?.ToString());
            Assert.Null(_handler.Calls[1].Request.Headers.Authorization);
            Assert.Null(_handler.Calls[2].Request.Headers.Authorization);
        }

        [Fact]
        public async Task EveryCall_CarriesUserAgentCorrelationIdAndTheCallersHeaders()
        {
            _client.UserAgent = "App/1.0 OS/Linux";
            _client.CorrelationId = "c-42";

            // The two extra arguments end up as the "S-token" and "S-pin" headers, next to the
            // client-wide User-Agent and correlation id.
            await _client.XploreTv().ChangePackageXploreTvAsync(new ChangePackageRequest { Id = "1" }, "sec", "1234");

            HttpRequestMessage request = _handler.Single.Request;
            Assert.Equal("App/1.0 OS/Linux", request.Headers.UserAgent.ToString());
            Assert.Equal("c-42", Header(request, "X-Correlation-ID"));
            Assert.Equal("1234", Header(request, "S-pin"));
            Assert.Equal("sec", Header(request, "S-token"));
        }

        [Fact]
        public async Task ExpiringToken_IsRefreshedOnce_ForConcurrentCalls()
        {
            _client.Token = "old";
            _client.RefreshToken = "refresh";
            // An expiry 30 seconds away is treated as due, so each call must refresh before it is
            // sent.
            _client.TokenExpires = DateTime.Now.AddSeconds(30);
            // Only the refresh route returns a new token, with an expiry one hour ahead in
            // sortable "s" format; every other request gets "{}".
            _handler.Answer = r => r.RequestUri.AbsolutePath.EndsWith("Auth/RefreshToken")
                ? FakeHandler.Reply(HttpStatusCode.OK, "{\"AccessToken\":\"new\",\"AccessTokenExpires\":\"" + DateTime.Now.AddHours(1).ToString("s") + "\"}")
                : FakeHandler.Reply(HttpStatusCode.OK, "{}");

            // Five calls start together; WaitAsync turns a stuck refresh into a failure after 10
            // seconds instead of a hung test.
            await Task.WhenAll(Enumerable.Range(0, 5).Select(_ => _client.Usage().GetUsageAnalysisAsync(new RequestBase()))).WaitAsync(TimeSpan.FromSeconds(10));

            // Exactly one refresh request is expected: it is sent without a bearer, and its body
            // carries the old refresh token. Every other call carries the new token. The refresh
            // token stays "refresh" because the reply held none.
            var refresh = Assert.Single(_handler.Calls, c => c.Request.RequestUri.AbsolutePath.EndsWith("Auth/RefreshToken"));
            Assert.Null(refresh.Request.Headers.Authorization);
            Assert.Contains("\"RefreshToken\":\"refresh\"", refresh.Body);
            Assert.All(_handler.Calls.Where(c => c.Request != refresh.Request), c => Assert.Equal("Bearer new", c.Request.Headers.Authorization?.ToString()));
            Assert.Equal("new", _client.Token);
            Assert.Equal("refresh", _client.RefreshToken);
        }

        [Fact]
        public async Task NeedsCaching_ReusesTheReplyOfTheSameCall()
        {
            // "[{}]" yields a one-element list, which is enough to show that the second call's
            // result came from the cache.
            _handler.Answer = _ => FakeHandler.Reply(HttpStatusCode.OK, "[{}]");

            // The first and second calls use the same Ban and the third uses a different one, so a
            // total of two requests means the repeated call was served from the cache, while a
            // different Ban still reaches the server.
            await _client.Usage().GetUsageOverviewAsync(new RequestBase { Ban = "1" });
            List<QuickUsageModel> second = await _client.Usage().GetUsageOverviewAsync(new RequestBase { Ban = "1" });
            await _client.Usage().GetUsageOverviewAsync(new RequestBase { Ban = "2" });

            Assert.Single(second);
            Assert.Equal(2, _handler.Calls.Count);
        }

        [Fact]
        public async Task ErrorBody_BecomesWebApiException()
        {
            // Each field of the error body maps to a property of the exception, including the
            // validation list.
            _handler.Answer = _ => FakeHandler.Reply(HttpStatusCode.BadRequest,
                "{\"ErrorCode\":\"ModelStateNotValid\",\"ErrorMessage\":\"bad\",\"LocalizedErrorMessage\":\"slabo\",\"StackTrace\":\"at X\","
                + "\"ValidationErrors\":[{\"PropertyName\":\"Id\",\"ErrorCode\":\"notempty_error\",\"ErrorMessage\":\"Id is empty\"}]}");

            WebApiException ex = await Assert.ThrowsAsync<WebApiException>(() => _client.Packages().GetPostpaidPlanAsync(new GetPackageRequest()));

            Assert.Equal(HttpStatusCode.BadRequest, ex.HttpStatusCode);
            Assert.Equal("ModelStateNotValid", ex.ErrorCode);
            Assert.Equal("bad", ex.ErrorMessage);
            Assert.Equal("slabo", ex.LocalizedErrorMessage);
            Assert.Equal("at X", ex.WebApiStackTrace);
            Assert.Equal("Id", Assert.Single(ex.ValidationErrors).PropertyName);
            // Assert.Same shows the exception exposes the error model's own list rather than a
            // copy.
            Assert.Same(ex.ValidationErrors, ex.ErrorModel.ValidationErrors);
        }

        [Fact]
        public async Task Execute_ReturnsTheErrorModelOfAHandledStatus()
        {
            // Execute treats this 404 as an expected error: instead of throwing, it returns a
            // Response with null Data and the parsed error model in Error.
            _handler.Answer = _ => FakeHandler.Reply(HttpStatusCode.NotFound, "{\"ErrorCode\":\"PackageNotFound\",\"ErrorMessage\":\"no\"}");

            Response<PackagePostpaidModel> response = await _client.Execute(c => c.Packages().GetPostpaidPlanAsync(new GetPackageRequest()));

            Assert.Null(response.Data);
            Assert.Equal("no", response.Error.ErrorMessage);
        }

        [Fact]
        public async Task Replies_AreReadWithTheKnownTypeConverter()
        {
            // The PhoneSettingsType field selects the concrete CallForwarding class even though
            // the method returns a list of interfaces.
            _handler.Answer = _ => FakeHandler.Reply(HttpStatusCode.OK, "[{\"PhoneSettingsType\":\"CallForwarding\",\"PhoneNumber\":\"38640\"}]");

            List<IPhoneSettings> settings = await _client.CallSettings().GetCallForwardings(new RequestBase());

            Assert.Equal("38640", Assert.IsType<CallForwarding>(Assert.Single(settings)).PhoneNumber);
        }

        [Fact]
        public async Task GetStream_ReturnsTheBody()
        {
            // Raw bytes with no JSON content type; the stream must hand them back unchanged.
            _handler.Answer = _ => new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(new byte[] { 1, 2, 3 }) };

            Stream stream = await _client.Usage().GetUsageDetailedCsvAsync(new DetailedUsageFilter());
            MemoryStream copy = new MemoryStream();
            await stream.CopyToAsync(copy);

            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ToArray());
            // The CSV route takes the filter's query, which starts with '?' even for a default
            // filter.
            Assert.StartsWith("/api/Usage/detailed/csv?", Url());
        }
    }
}
