namespace Refit.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text.Json;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using NORVARIO.SelfCare.AppRefitInternalGenerated;
    using NORVARIO.SelfCare.App.Domain.VocSurvey;
    using NORVARIO.SelfCare.App.Services;

    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]

    [Preserve]
#pragma warning disable
    [Obfuscation(Exclude=true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    static class Generated
    {
        /// <inheritdoc />
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]

        [Preserve]
#pragma warning disable
        [Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class FendaVelAppServicesIVocSurveyClient : NORVARIO.SelfCare.App.Services.IVocSurveyClient
        {
            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public FendaVelAppServicesIVocSurveyClient(HttpClient client, IRequestBuilder requestBuilder)
            {
                this.requestBuilder = requestBuilder;
                Client = client;
            }

            /// <inheritdoc />
            public Task<NORVARIO.SelfCare.App.Domain.VocSurvey.VocSurvey> GetSurvey(string customerId, string language)
            {
                
                var arguments = new object[] { customerId, language };
                return ((Task<NORVARIO.SelfCare.App.Domain.VocSurvey.VocSurvey>)requestBuilder.BuildRestResultFuncForMethod("GetSurvey", new Type[] { typeof(string), typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            public Task<string> Metadata(string hash, NORVARIO.SelfCare.App.Domain.VocSurvey.Metadata metadata)
            {
                
                var arguments = new object[] { hash, metadata };
                return ((Task<string>)requestBuilder.BuildRestResultFuncForMethod("Metadata", new Type[] { typeof(string), typeof(NORVARIO.SelfCare.App.Domain.VocSurvey.Metadata), })(Client, arguments));
            }

            /// <inheritdoc />
            public Task Terminate(string hash)
            {
                
                var arguments = new object[] { hash };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("Terminate", new Type[] { typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            public Task Activate(string hash)
            {
                
                var arguments = new object[] { hash };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("Activate", new Type[] { typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            public Task SubmitSurvey(string hash, NORVARIO.SelfCare.App.Domain.VocSurvey.Answers answers)
            {
                
                var arguments = new object[] { hash, answers };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("SubmitSurvey", new Type[] { typeof(string), typeof(NORVARIO.SelfCare.App.Domain.VocSurvey.Answers), })(Client, arguments));
            }

            /// <inheritdoc />
            Task<NORVARIO.SelfCare.App.Domain.VocSurvey.VocSurvey> global::NORVARIO.SelfCare.App.Services.IVocSurveyClient.GetSurvey(string customerId, string language)
            {
                
                var arguments = new object[] { customerId, language };
                return ((Task<NORVARIO.SelfCare.App.Domain.VocSurvey.VocSurvey>)requestBuilder.BuildRestResultFuncForMethod("GetSurvey", new Type[] { typeof(string), typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            Task<string> global::NORVARIO.SelfCare.App.Services.IVocSurveyClient.Metadata(string hash, NORVARIO.SelfCare.App.Domain.VocSurvey.Metadata metadata)
            {
                
                var arguments = new object[] { hash, metadata };
                return ((Task<string>)requestBuilder.BuildRestResultFuncForMethod("Metadata", new Type[] { typeof(string), typeof(NORVARIO.SelfCare.App.Domain.VocSurvey.Metadata), })(Client, arguments));
            }

            /// <inheritdoc />
            Task global::NORVARIO.SelfCare.App.Services.IVocSurveyClient.Terminate(string hash)
            {
                
                var arguments = new object[] { hash };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("Terminate", new Type[] { typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            Task global::NORVARIO.SelfCare.App.Services.IVocSurveyClient.Activate(string hash)
            {
                
                var arguments = new object[] { hash };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("Activate", new Type[] { typeof(string), })(Client, arguments));
            }

            /// <inheritdoc />
            Task global::NORVARIO.SelfCare.App.Services.IVocSurveyClient.SubmitSurvey(string hash, NORVARIO.SelfCare.App.Domain.VocSurvey.Answers answers)
            {
                
                var arguments = new object[] { hash, answers };
                return ((Task)requestBuilder.BuildRestResultFuncForMethod("SubmitSurvey", new Type[] { typeof(string), typeof(NORVARIO.SelfCare.App.Domain.VocSurvey.Answers), })(Client, arguments));
            }
        }
    }
}
