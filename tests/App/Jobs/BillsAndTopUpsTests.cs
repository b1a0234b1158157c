/*
 * Drives billing and top-up flows through the app's screens after a login. Home logs in and walks
 * a menu path; each test then taps by text, answers dialogs in advance with Answer, and checks
 * visible labels, PDF files saved under Phone.Folder or lines in the server log. Card payments go
 * through PayInWebView, which loads the payment page in the app's web view and takes the
 * transaction id out of the message that page returns. TapWhen and WaitFor wait for a control to
 * exist and be enabled before acting, and their failure messages list the current page and its
 * labels.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.StandIn;
using NORVARIO.SelfCare.App;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using SelfCare.Host;
using Xamarin.Forms;
using Xunit;

namespace SelfCare.Tests.App.Jobs
{
    /// <summary>
    /// Bills and top-ups done as the user does them, against the web API stand-in.
    /// </summary>
    [Collection("App statics")]
    public class BillsAndTopUpsTests
    {
        [Fact]
        public void Invoices_ListBills_AndSaveInvoiceAndItemisedPdf()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "računi in poraba", "računi");
            // The total shows only after the bill list has loaded, so it also serves as the wait
            // before the next tap.
            Assert.NotNull(Shows("36,39 €"));
            TapWhen(app, "računi");
            TapWhen(app, "račun.pdf");
            TapWhen(app, "razčlenjen račun.pdf");
            // Saved searches every subfolder of the phone's folder. The itemised bill is matched
            // with a wildcard because part of its file name is not fixed here.
            Assert.NotNull(AppSession.Until(() => Saved("racun_2026120001.pdf"), 20));
            Assert.NotNull(AppSession.Until(() => Saved("razclenjen_racun_*.pdf"), 20));
        }

        [Fact]
        public void PayInvoice_ByCard_ShowsPaidStatus_AndTheBillIsPaid()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "računi in poraba", "računi");
            TapWhen(app, "plačaj");
            // Completes the card page; the transaction id it returns is not needed here.
            PayInWebView();
            TapWhen(app, "zapri");
            // The marker is non-null only when exactly three labels read "(že plačano)".
            Assert.NotNull(AppSession.Until(() => Labels().Count(t => t == "(že plačano)") == 3 ? "" : null, 20));
        }

        [Fact]
        public void BillTypeAndBillingCycle_Changed_AreSavedAndShown()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", "nastavitve", "nastavitve plačevanja");
            // Waits for the current bill type to show, so the settings have loaded before any tap.
            WaitFor("E-račun na e-naslov");
            TapWhen(app, "vrsta računa");
            // Her itemised bill loads as on; nothing is changed yet, so there is nothing to save.
            BillTypeSettingsViewModel bill = AppSession.Until(() => Screen.CurrentPage()?.BindingContext is BillTypeSettingsViewModel vm && vm.DetailedBill ? vm : null, 20);
            // The save button is found through its bound command and must start disabled.
            Assert.False(Phone.Ui.Invoke(() => AppSession.All(Screen.CurrentPage()).OfType<Button>().Single(b => b.Command == bill.SaveData).IsEnabled));
            TapWhen(app, "Papirni račun");
            // Answered ahead of the save, so the confirmation is accepted.
            app.Answer("da");
            TapWhen(app, "shrani spremembe");
            Assert.NotNull(Shows("spremenjena v Papirni račun"));
            TapWhen(app, "zapri");
            // Returns the label's text, so the equality both waits and checks.
            Assert.Equal("Papirni račun", AppSession.Until(() => Labels().FirstOrDefault(t => t == "Papirni račun"), 20));
            TapWhen(app, "obračunsko obdobje");
            TapWhen(app, "15. v mesecu");
            app.Answer("da");
            TapWhen(app, "aktiviraj");
            TapWhen(app, "zapri");
            Assert.NotNull(Shows("obdobje je 15. v mesecu"));

            // A line switch on the SEPA page returns to the payment settings of the new line.
            TapWhen(app, "SEPA trajni nalog");
            WaitFor("IBAN");
            // The answer picks the other line; tapping the current number opens the line chooser.
            app.Answer("041111333 (blokirana)");
            TapWhen(app, "041111222");
            // Both conditions are checked in one poll: PaymentSettings is current and the active
            // line has changed.
            Assert.NotNull(AppSession.Until(() => Screen.CurrentPage()?.GetType().Name == "PaymentSettings" && XApp.UserProfile?.ActiveSubscriberService == "041111333" ? "" : null, 20));
        }

        [Fact]
        public void SepaOrder_ActivateWithSmsCode_ThenDeactivate()
        {
            using AppSession app = Home("tina.golob", "Trajnik2024!", "nastavitve", "nastavitve plačevanja");
            // "aktiviran" on the settings page shows that it has loaded before the SEPA form is
            // opened.
            WaitFor("aktiviran");
            TapWhen(app, "SEPA trajni nalog");
            WaitFor("IBAN");
            app.Type("IBAN", "SI92 0200 0123 4567 890");
            // An entry showing "EXAMSI2X" appears only after the typed IBAN has been handled.
            Assert.NotNull(AppSession.Until(() => AppSession.All(Screen.CurrentPage()).OfType<Entry>().FirstOrDefault(e => e.Text == "EXAMSI2X"), 20));
            // There is no earlier code yet, so any code sent to the number is accepted.
            SubmitSepa(app, null);
            Assert.NotNull(Shows("SEPA trajni nalog je oddan."));
            TapWhen(app, "zapri");
            Assert.NotNull(AppSession.Until(() => Labels().FirstOrDefault(t => t == "aktiviran"), 20));
            // Deactivation is reached through the gesture whose CommandParameter is "deactivate",
            // not through a labelled button.
            TapGesture(t => "deactivate".Equals(t.CommandParameter));
            // Passes the activation code, so SubmitSepa waits for a newer, different one.
            SubmitSepa(app, app.Code("041666777"));
            Assert.NotNull(Shows("SEPA trajni nalog je preklican."));
        }

        [Fact]
        public void PaymentDelay_OnTheSuspendedLine_DefersTheOverdueBill()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", null);
            SwitchToSuspendedLine(app);
            // The suspended line offers the delay; its text must show before the command runs.
            Assert.NotNull(Shows("plačilo odložiš za 10 koledarskih dni"));
            // "potrdi" answers the confirmation that the delay command raises.
            app.Answer("potrdi");
            // The delay control is a gesture bound to the invoices view model's command, so it is
            // found by that command.
            TapGesture(t => t.BindingContext is InvoicesViewModel vm && t.Command == vm.PaymentDelayCommand);
            Assert.NotNull(AppSession.Until(() => app.Alerts.FirstOrDefault(a => a.Contains("uspešno oddana")), 20));
            // The due date becomes today plus 10 days, written as dd.MM.yyyy to match the label.
            Assert.NotNull(Shows("zapadlost: " + System.DateTime.Today.AddDays(10).ToString("dd.MM.yyyy")));
        }

        [Fact]
        public void Reconnect_AfterConfirmingTheOverdueBill_ReactivatesTheLine()
        {
            using AppSession app = Home("ana.novak", "Geslo123!", null);
            SwitchToSuspendedLine(app);
            // This first tap opens the reconnect form; the second one submits it once the box is
            // ticked.
            TapWhen(app, "vklopi");
            Assert.NotNull(AppSession.Until(() => AppSession.All(Screen.CurrentPage()).OfType<CyvotorCheckbox>().FirstOrDefault(), 20));
            // The checkbox has no text to tap, so it is ticked directly on the UI thread.
            Phone.Ui.Invoke(() => AppSession.All(Screen.CurrentPage()).OfType<CyvotorCheckbox>().First().Checked = true);
            app.Answer("da");
            TapWhen(app, "vklopi");
            Assert.NotNull(AppSession.Until(() => Screen.CurrentPage()?.GetType().Name == "ReconnectFinished" ? "" : null, 20));
            TapWhen(app, "zapri");
            Assert.NotNull(Shows("zapadlost: 20.12.2026"));
            // An inverted poll: it returns a value only once no label mentions "ponovno
            // vzpostaviš" any more.
            Assert.NotNull(AppSession.Until(() => Labels().Any(t => t.Contains("ponovno vzpostaviš")) ? null : "", 20));
        }

        [Fact]
        public void TopUps_ShowOptionsAndHistory()
        {
            using AppSession app = Home("marko.polni", "Polni2024!", "polnjenje računa");
            Assert.NotNull(Shows("Polnilni bon"));
            // Looked up without waiting, because the label above has already shown that the page
            // is loaded.
            Assert.NotNull(Screen.Find(app.Current, "storitev polni"));
            Assert.NotNull(Screen.Find(app.Current, "elektronsko polnjenje"));
        }

        [Fact]
        public void TopUpByCard_ThenInvoicePdfForIt()
        {
            using AppSession app = Home("marko.polni", "Polni2024!", "polnjenje računa");
            TapWhen(app, "elektronsko polnjenje");
            WaitFor("telefonska");
            app.Type("telefonska", "051222444");
            Phone.Ui.Invoke(() =>
            {
                // The radio button with RadioId 10 and the page's single checkbox are set
                // directly, since neither has text to tap.
                AppSession.All(Screen.CurrentPage()).OfType<CyvotorRadioButton>().Single(r => r.RadioId == 10).Checked = true;
                AppSession.All(Screen.CurrentPage()).OfType<CyvotorCheckbox>().Single().Checked = true;
            });
            app.Answer("da");
            TapWhen(app, "pošlji");
            // The transaction id of this payment names the invoice PDF checked at the end.
            string transaction = PayInWebView();
            TapWhen(app, "ustvari račun");
            WaitFor("ime in priimek");
            app.Type("ime in priimek", "Marko Kranjc");
            app.Type("ulica", "Prešernova ulica 3");
            app.Type("pošta", "4000 Kranj");
            // The second "ustvari račun" submits the form once the name and address are filled in.
            TapWhen(app, "ustvari račun");
            Assert.NotNull(AppSession.Until(() => Saved(transaction + ".pdf"), 20));
        }

        [Fact]
        public void TopUpTransfer_FromOwnLine_ReachesTheOtherNumber()
        {
            using AppSession app = Home("marko.polni", "Polni2024!", "polnjenje računa");
            TapWhen(app, "storitev polni");
            WaitFor("telefonska");
            app.Type("telefonska", "051222444");
            app.Type("znesek", "5");
            app.Answer("da");
            TapWhen(app, "pošlji");
            Assert.NotNull(Shows("prenos 5 EUR na številko 051222444"));
            // The server log proves the transfer left the user's own number.
            Assert.NotNull(AppSession.Until(() => app.Log.FirstOrDefault(l => l.Contains("Transfer 5 EUR from 051222333 to 051222444")), 10));
        }

        /// <summary>
        /// Starts with the server, logs in and taps each menu row in order, waiting for each;
        /// passing null as the only params argument makes menu null, which taps nothing.
        /// </summary>
        private static AppSession Home(string user, string password, params string[] menu)
        {
            AppSession app = AppSession.Start(true);
            app.LogIn(user, password);
            foreach (string row in menu ?? new string[0])
            {
                TapWhen(app, row);
            }
            return app;
        }

        private static void SwitchToSuspendedLine(AppSession app)
        {
            // The answer is set before the tap that opens the line chooser.
            app.Answer("041111333 (blokirana)");
            TapWhen(app, "▾");
            WaitFor("041111333");
            Assert.NotNull(AppSession.Until(() => XApp.UserProfile?.ActiveSubscriberService == "041111333" ? "" : null, 20));
            // Settled before the menu is used, so the taps act on the switched line.
            AppSession.Settle();
            TapWhen(app, "računi in poraba");
            TapWhen(app, "računi");
        }

        /// <summary>
        /// Submits the SEPA form in two steps and signs it with the SMS code. previousCode makes a
        /// second submission wait for a fresh code instead of reusing the last one; null accepts
        /// any code.
        /// </summary>
        private static void SubmitSepa(AppSession app, string previousCode)
        {
            Page form = app.Current;
            TapWhen(app, "nadaljuj");
            // Waits for the page to move on from the form, because the second "nadaljuj" belongs
            // to the next page.
            Assert.NotNull(AppSession.Until(() => Screen.CurrentPage() != form ? Screen.CurrentPage() : null, 20));
            TapWhen(app, "nadaljuj");
            // On deactivation previousCode holds the activation code, so the lambda returns null
            // until a different code arrives.
            string code = AppSession.Until(() => app.Code("041666777") is string c && c != previousCode ? c : null, 20);
            WaitFor("geslo");
            app.Type("geslo", code);
            app.Tap("oddaj vlogo");
        }

        /// <summary>Plays the card payment page the web view opens: it pays, and its script hands the result to the app.</summary>
        private static string PayInWebView()
        {
            // Waits for the web view, since the payment page opens only after the earlier tap.
            MiberenHybridWebView web = AppSession.Until(() => AppSession.All(Screen.CurrentPage()).OfType<MiberenHybridWebView>().FirstOrDefault(), 20);
            // On failure the message names the current page and lists its labels.
            Assert.True(web != null, $"no web view on {Phone.Ui.Invoke(Screen.CurrentPage)?.GetType().Name}: {string.Join(" | ", Phone.Ui.Invoke(Labels))}");
            // Runs on the UI thread and returns the message that the page's script sent.
            string message = Phone.Ui.Invoke(() => Screen.LoadWebPage(web));
            Assert.NotNull(Shows("plačilo je bilo uspešno posredovano v izvedbo"));
            // The message is JSON whose "d" property is itself a JSON string; the inner document
            // holds transactionId, hence the two parses.
            return JsonDocument.Parse(JsonDocument.Parse(message).RootElement.GetProperty("d").GetString()).RootElement.GetProperty("transactionId").GetString();
        }

        private static void TapWhen(AppSession app, string text)
        {
            WaitFor(text);
            app.Tap(text);
        }

        /// <summary>
        /// The text must be found and, if it is a VisualElement, enabled; elements that are not
        /// VisualElements count as ready.
        /// </summary>
        private static void WaitFor(string text) =>
            Assert.True(AppSession.Until(() => Screen.Find(Screen.CurrentPage(), text) is Element e && (!(e is VisualElement v) || v.IsEnabled) ? e : null, 20) != null, $"no \"{text}\" on {Phone.Ui.Invoke(Screen.CurrentPage)?.GetType().Name}: {string.Join(" | ", Phone.Ui.Invoke(Labels))}");

        /// <summary>Taps the page's tap gesture that matches, as a finger on its area does.</summary>
        private static void TapGesture(System.Func<TapGestureRecognizer, bool> which)
        {
            // Only visible views count, and only gestures that have a command; the first match
            // wins.
            TapGestureRecognizer tap = AppSession.Until(() => AppSession.All(Screen.CurrentPage()).OfType<View>().Where(AppSession.Visible)
                .SelectMany(v => v.GestureRecognizers.OfType<TapGestureRecognizer>()).FirstOrDefault(t => t.Command != null && which(t)), 20);
            Assert.NotNull(tap);
            // Runs the command with its parameter on the UI thread, as a finger on the area would.
            Phone.Ui.Invoke(() => tap.Command.Execute(tap.CommandParameter));
            AppSession.Settle();
        }

        /// <summary>
        /// Texts of the visible labels on the current page; labels without Text are dropped.
        /// </summary>
        private static string[] Labels() => AppSession.All(Screen.CurrentPage()).OfType<Label>().Where(AppSession.Visible).Select(l => l.Text).Where(t => t != null).ToArray();

        /// <summary>
        /// Returns the first label containing the text, or null if the wait runs out.
        /// </summary>
        private static string Shows(string text) => AppSession.Until(() => Labels().FirstOrDefault(t => t.Contains(text)), 20);

        /// <summary>
        /// Null when no file matches the pattern.
        /// </summary>
        private static string Saved(string pattern) => Directory.EnumerateFiles(Phone.Folder, pattern, SearchOption.AllDirectories).FirstOrDefault();
    }
}
