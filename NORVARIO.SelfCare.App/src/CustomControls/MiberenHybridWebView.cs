/*
 * Lets a WebView pass string messages to a single registered callback. InvokeAction parses the
 * JSON text into a JavascriptCallbackResult and passes it on. RegisterAction replaces any earlier
 * callback, and Cleanup clears it.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class MiberenHybridWebView : WebView
    {
        System.Action<JavascriptCallbackResult> action;

        public void RegisterAction(Action<JavascriptCallbackResult> callback)
        {
            action = callback;
        }

        public void Cleanup()
        {
            action = null;
        }

        public void InvokeAction(string data)
        {
            // With no callback, or with null data, the message is dropped. Malformed JSON makes
            // JsonSerializer.Deserialize throw.
            if (action == null || data == null)
            {
                return;
            }
            action(JsonSerializer.Deserialize<JavascriptCallbackResult>(data)); //This result is what the hybrid webview passes in
        }

        public class JavascriptCallbackResult
        {
            [JsonPropertyName("a")]
            public string Action { get; set; }

            [JsonPropertyName("d")]
            public string Data { get; set; }
        }
    }
}
