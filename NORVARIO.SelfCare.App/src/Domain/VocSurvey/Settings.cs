/*
 * Maps a flat JSON object of upper-case configuration keys onto typed properties. Counts and sizes
 * are longs and flags are bools, so a missing key leaves 0 or false, while a JSON null for them
 * makes deserialization throw. Many keys are typed object, which System.Text.Json fills with a
 * JsonElement that keeps whatever JSON kind arrived, so callers must check its ValueKind before
 * reading it.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    public class Settings
    {
        /// <summary>
        /// Unlike the fields of Options, these longs have no number-handling attribute, so a quoted
        /// value such as "30" reads only if the serializer options allow numbers from strings.
        /// </summary>
        [JsonPropertyName("DIGI_ABANDONMENT_TRIGGER_DELAY")]
        public  long DigiAbandonmentTriggerDelay { get; set; }

        [JsonPropertyName("DIGI_QUIET_TIME")]
        public  long DigiQuietTime { get; set; }

        [JsonPropertyName("DIGI_DONT_SHOW_SURVEY_FOR_REFUSERS_PERIOD")]
        public  long DigiDontShowSurveyForRefusersPeriod { get; set; }

        [JsonPropertyName("DIGI_POPUP_WINDOW_HEIGHT")]
        public  long DigiPopupWindowHeight { get; set; }

        [JsonPropertyName("DIGI_POPUP_WINDOW_WIDTH")]
        public  long DigiPopupWindowWidth { get; set; }

        /// <summary>
        /// Colour and font strings are passed through as given; nothing here checks their format.
        /// </summary>
        [JsonPropertyName("DIGI_POPUP_BG_COLOR")]
        public  string DigiPopupBgColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_FONT_FAMILY")]
        public  string DigiPopupFontFamily { get; set; }

        [JsonPropertyName("DIGI_POPUP_QUESTION_BG_COLOR")]
        public  string DigiPopupQuestionBgColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_QUESTION_FONT_COLOR")]
        public  string DigiPopupQuestionFontColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_INDENT")]
        public  long DigiPopupIndent { get; set; }

        [JsonPropertyName("DIGI_POPUP_HEADER_BG_COLOR")]
        public  string DigiPopupHeaderBgColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_HEADER_FONT_COLOR")]
        public  string DigiPopupHeaderFontColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_BUTTON_BG_COLOR")]
        public  string DigiPopupButtonBgColor { get; set; }

        [JsonPropertyName("DIGI_POPUP_BUTTON_FONT_COLOR")]
        public  string DigiPopupButtonFontColor { get; set; }

        /// <summary>
        /// A JSON string such as "true" does not convert to bool and makes deserialization throw;
        /// only the true or false literals read.
        /// </summary>
        [JsonPropertyName("DIGI_ACTIVATE_BY_BUTTON")]
        public  bool DigiActivateByButton { get; set; }

        [JsonPropertyName("DIGI_SURVEY_IS_STEPBYSTEP")]
        public  bool DigiSurveyIsStepbystep { get; set; }

        /// <summary>
        /// Read from a JSON string into a Uri. A string that Uri cannot parse makes deserialization
        /// fail, and null leaves the property null.
        /// </summary>
        [JsonPropertyName("DIGI_RUNNER_URL")]
        public  Uri DigiRunnerUrl { get; set; }

        /// <summary>
        /// An object property receives a JsonElement, so a value of 5 and a value of "5" both
        /// arrive and stay distinguishable by ValueKind. JSON null leaves the property null.
        /// </summary>
        [JsonPropertyName("DIGI_TRIGGERED_BUTTON_ID")]
        public  object DigiTriggeredButtonId { get; set; }

        [JsonPropertyName("DIGI_TRIGGERED_BUTTON_EVENT")]
        public  object DigiTriggeredButtonEvent { get; set; }

        [JsonPropertyName("DIGI_VISITS_COUNTER")]
        public  object DigiVisitsCounter { get; set; }

        [JsonPropertyName("DIGI_NUMBER_OF_PAGES_VISITED")]
        public  object DigiNumberOfPagesVisited { get; set; }

        [JsonPropertyName("DIGI_PROBABILITY_OF_APPEARANCE")]
        public  object DigiProbabilityOfAppearance { get; set; }

        [JsonPropertyName("DIGI_SESSION_TIMEOUT")]
        public  object DigiSessionTimeout { get; set; }

        [JsonPropertyName("DIGI_PAGE_TIMEOUT")]
        public  object DigiPageTimeout { get; set; }

        [JsonPropertyName("DIGI_DONT_SHOW_SURVEY_FOR_REFUSERS")]
        public  object DigiDontShowSurveyForRefusers { get; set; }

        [JsonPropertyName("DIGI_RUNNER_FONT_SIZE")]
        public  object DigiRunnerFontSize { get; set; }

        [JsonPropertyName("DIGI_THEME_CSS_CUSTOM")]
        public  object DigiThemeCssCustom { get; set; }

        [JsonPropertyName("DIGI_THEME_CSS_EXTERNAL")]
        public  object DigiThemeCssExternal { get; set; }

        [JsonPropertyName("DIGI_SHOW_LEAVE_POPUP")]
        public  object DigiShowLeavePopup { get; set; }

        [JsonPropertyName("DIGI_SEND_INITIAL_URL")]
        public  object DigiSendInitialUrl { get; set; }

        /// <summary>
        /// This language key is typed string while its external counterpart below is object, so a
        /// number fails to read here but is accepted there.
        /// </summary>
        [JsonPropertyName("DIGI_THEME_CSS_CUSTOM_LANGUAGE")]
        public  string DigiThemeCssCustomLanguage { get; set; }

        [JsonPropertyName("DIGI_TRIGGERED_BUTTON_TEXT")]
        public  object DigiTriggeredButtonText { get; set; }

        [JsonPropertyName("DIGI_BUTTON_SUBMIT_TEXT")]
        public  object DigiButtonSubmitText { get; set; }

        [JsonPropertyName("DIGI_THANKS_MESSAGE")]
        public  object DigiThanksMessage { get; set; }

        [JsonPropertyName("DIGI_BUTTON_FINISH_TEXT")]
        public  object DigiButtonFinishText { get; set; }

        [JsonPropertyName("DIGI_POPUP_TITLE")]
        public  object DigiPopupTitle { get; set; }

        [JsonPropertyName("DIGI_THEME_CSS_EXTERNAL_LANGUAGE")]
        public  object DigiThemeCssExternalLanguage { get; set; }
    }
}
