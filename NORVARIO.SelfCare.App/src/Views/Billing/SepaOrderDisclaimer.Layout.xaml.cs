/*
 * Builds the page in code as a scrolling stack of labels bound to view model properties, followed
 * by buttons bound to the general-conditions and confirm commands.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#nullable disable

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SepaOrderDisclaimer : CyvotorBaseContentPage
    {
        private void InitializeComponent()
        {
            var layout = new StackLayout();

            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.ChangeType)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.UserBan)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.UserName)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.UserAddress)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.ZipCode)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.UserIban)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.SwiftBic)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.RecipientName)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.PaymentType)));
            layout.Children.Add(CreateBoundLabel(nameof(SepaOrderDisclaimerViewModel.DateAndCity)));

            var generalConditionsButton = new Button { Text = SepaResources.SepaOrderButtonConditions };
            generalConditionsButton.SetBinding(Button.CommandProperty, nameof(SepaOrderDisclaimerViewModel.GeneralConditionsCommand));
            layout.Children.Add(generalConditionsButton);

            var confirmButton = new Button { Text = SepaResources.SepaOrderConfirmOrder };
            confirmButton.SetBinding(Button.CommandProperty, nameof(SepaOrderDisclaimerViewModel.SepaOrderConfirmCommand));
            layout.Children.Add(confirmButton);

            Content = new ScrollView { Content = layout };
        }

        private static Label CreateBoundLabel(string path)
        {
            var label = new Label();
            // The path has no explicit source, so it resolves against the BindingContext the label
            // inherits from the page.
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
