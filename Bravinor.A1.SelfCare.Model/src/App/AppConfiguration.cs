namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Settings of the app as GET App/Configuration answers them.
    /// </summary>
    public class AppConfiguration
    {
        /// <summary>
        /// Registration with a line username is offered.
        /// </summary>
        public bool AllowLineUsernameRegistration { get; set; }

        /// <summary>
        /// Address of the online postpaid order page.
        /// </summary>
        public string BobPostpaidUrl { get; set; }

        /// <summary>
        /// Address of the broadband contract information.
        /// </summary>
        public string BroadbandContractUrl { get; set; }

        /// <summary>
        /// The combine-and-save promotion is on.
        /// </summary>
        public bool CombineAndSaveActive { get; set; }

        /// <summary>
        /// Address of the terms of electronic top-ups.
        /// </summary>
        public string ElectronicTopUpTermsUrl { get; set; }

        /// <summary>
        /// The app may switch server environments.
        /// </summary>
        public bool EnvironmentSwitchEnabled { get; set; }

        /// <summary>
        /// The EU RR 4.2 notices are shown.
        /// </summary>
        public bool EuRr42Active { get; set; }

        /// <summary>
        /// Analytics events are sent.
        /// </summary>
        public bool FirebaseAnalyticsEnabled { get; set; }

        /// <summary>
        /// The consent page is shown to first-time users.
        /// </summary>
        public bool FirstTimeAppUserConsentEnabled { get; set; }

        /// <summary>
        /// The GOU4 usage overview is used.
        /// </summary>
        public bool GOU4Active { get; set; }

        /// <summary>
        /// The GDPR consent flow is on.
        /// </summary>
        public bool GdprEnabledNew { get; set; }

        /// <summary>
        /// Hours after which the GDPR consent question is asked again.
        /// </summary>
        public int GdprRepeatTimeframeHours { get; set; }

        /// <summary>
        /// Address of the shops' opening hours.
        /// </summary>
        public string OdpiralniCasiUri { get; set; }

        /// <summary>
        /// Registration with the PUK code is offered.
        /// </summary>
        public bool PukRegistrationEnabled { get; set; }

        /// <summary>
        /// In-app search entries as a JSON array.
        /// </summary>
        public string SearchDefinitions { get; set; }

        /// <summary>
        /// Address of the self-care terms and conditions.
        /// </summary>
        public string SelfcareTermsAndConditionsURL { get; set; }

        /// <summary>
        /// The broadband contract info box is shown.
        /// </summary>
        public bool ShowBroadbandContractInfoBox { get; set; }

        /// <summary>
        /// The voice-of-customer survey is on.
        /// </summary>
        public bool VocSurveyEnabled { get; set; }

        /// <summary>
        /// Address of the ZEKom terms.
        /// </summary>
        public string ZekomTermsLink { get; set; }
    }
}
