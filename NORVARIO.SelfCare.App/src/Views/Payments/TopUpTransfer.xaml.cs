/*
 * Manages a message editor on a top-up transfer page whose prompt text is held as the view model's
 * Message value, so it acts as a placeholder. Focusing clears that prompt and switches the box to
 * focus colours from application resources. Leaving the editor empty restores the prompt and the
 * normal colours. Each text change refreshes a character counter that treats the prompt as empty.
 */
using Prism;
using Prism.Unity;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.ViewModels.Payments;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopUpTransfer : CyvotorBaseContentPage
    {
        public TopUpTransfer()
        {
            InitializeComponent();
        }

        private void TextEditor_OnFocused(object sender, FocusEventArgs e)
        {
            // The prompt is a real value, so it is cleared through the page's view model before
            // the user types.
            if (TextEditor.Text.Equals(TopUpTransferResources.TopUpsTransferMessage))
            {
                TopUpTransferViewModel viewModel = (TopUpTransferViewModel)viewModelBase;
                viewModel.Message = string.Empty;
            }
            
            MessageLayout.BackgroundColor = (Color) Application.Current.Resources["EntryFocusColor"];
            TextEditor.TextColor = (Color) Application.Current.Resources["EntryTextColor"];
        }

        private void TextEditor_OnUnfocused(object sender, FocusEventArgs e)
        {
            // Putting the prompt back when nothing was typed lets the next focus clear it again.
            if (string.IsNullOrEmpty(TextEditor.Text))
            {
                TopUpTransferViewModel viewModel = (TopUpTransferViewModel)viewModelBase;
                viewModel.Message = TopUpTransferResources.TopUpsTransferMessage;
            }

            MessageLayout.BackgroundColor = (Color) Application.Current.Resources["EntryMainColor"];
            TextEditor.TextColor = (Color) Application.Current.Resources["LabelShadowColor"];
        }

        private void TextEditor_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is Editor editor))
                return;

            string message = editor.Text ?? string.Empty;
            // The prompt counts as no input, so it shows "0 / 200", while "hello" shows "5 / 200".
            if (message == TopUpTransferResources.TopUpsTransferMessage)
            {
                message = string.Empty;
            }

            int messageCharCount = message.Length;
            MessageCharCount.Text = messageCharCount.ToString() + " / 200";
        }
    }
}
