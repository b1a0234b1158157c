/*
 * Builds the bill type settings page in code, binding each control to view-model properties and
 * stacking everything inside a scroll view.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Utils.Helpers;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    public partial class BillTypeSettings
    {
        /// <summary>
        /// Assigns EmailError, CbSmsReminder, CbSmsDueReminder, PhoneNumberError and the layout
        /// fields, so they stay null until this runs.
        /// </summary>
        private void InitializeComponent()
        {
            // E-mail bill
            var emailHeader = new Label();
            emailHeader.SetBinding(Label.TextProperty, nameof(BillTypeSettingsViewModel.BillType));

            var emailEntry = new Entry { Keyboard = Keyboard.Email };
            emailEntry.SetBinding(Entry.TextProperty, nameof(BillTypeSettingsViewModel.Email));

            EmailError = new Label { TextColor = Color.Red };
            EmailError.SetBinding(Label.TextProperty, nameof(BillTypeSettingsViewModel.EmailErrorText));
            EmailError.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.EmailShowError));

            emailEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(BillTypeSettingsViewModel.IsChangePossible));

            var cbDetailedBill = new CyvotorCheckbox();
            cbDetailedBill.SetBinding(CyvotorCheckbox.IsCheckedProperty, nameof(BillTypeSettingsViewModel.DetailedBill));
            cbDetailedBill.SetBinding(VisualElement.IsEnabledProperty, nameof(BillTypeSettingsViewModel.CanChangeBillItemized));
            cbDetailedBill.SetBinding(CyvotorCheckbox.CommandProperty, nameof(BillTypeSettingsViewModel.ItemizedBillChangeCommand));

            // SMS reminder
            var smsHeader = new Label();
            smsHeader.SetBinding(Label.TextProperty, nameof(BillTypeSettingsViewModel.BillType));

            CbSmsReminder = new CyvotorCheckbox();
            CbSmsReminder.SetBinding(CyvotorCheckbox.IsCheckedProperty, nameof(BillTypeSettingsViewModel.SmsReminder));
            CbSmsReminder.SetBinding(VisualElement.IsEnabledProperty, nameof(BillTypeSettingsViewModel.IsChangePossible));

            var smsMandatoryError = new Label { TextColor = Color.Red };
            smsMandatoryError.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.SmsMandatoryShowError));

            CbSmsReminder.SetBinding(CyvotorCheckbox.CommandProperty, nameof(BillTypeSettingsViewModel.BillTypeCheckboxCheckedCommand));
            CbSmsReminder.CommandParameter = CbSmsReminder;

            // SMS due reminder
            var dueHeader = new Label();
            dueHeader.SetBinding(Label.TextProperty, nameof(BillTypeSettingsViewModel.BillType));

            CbSmsDueReminder = new CyvotorCheckbox();
            var dueReminderLayout = new StackLayout { Children = { CbSmsDueReminder } };
            dueReminderLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.SmsReminder));
            CbSmsDueReminder.SetBinding(CyvotorCheckbox.IsCheckedProperty, nameof(BillTypeSettingsViewModel.SmsDueReminder));
            CbSmsDueReminder.SetBinding(VisualElement.IsEnabledProperty, nameof(BillTypeSettingsViewModel.IsChangePossible));
            CbSmsDueReminder.SetBinding(CyvotorCheckbox.CommandProperty, nameof(BillTypeSettingsViewModel.BillTypeCheckboxCheckedCommand));
            CbSmsDueReminder.CommandParameter = CbSmsDueReminder;

            // Phone number
            var phoneEntry = new Entry { Keyboard = Keyboard.Telephone };
            PhoneNumberError = new Label { TextColor = Color.Red };
            var phoneLayout = new StackLayout { Children = { phoneEntry, PhoneNumberError } };
            phoneLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.SmsReminder));
            phoneEntry.SetBinding(Entry.TextProperty, nameof(BillTypeSettingsViewModel.SmsNumber));
            PhoneNumberError.SetBinding(Label.TextProperty, nameof(BillTypeSettingsViewModel.PhoneNumberErrorText));
            PhoneNumberError.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.PhoneNumberShowError));
            phoneEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(BillTypeSettingsViewModel.IsChangePossible));

            var saveButton = new Button();
            saveButton.SetBinding(Button.CommandProperty, nameof(BillTypeSettingsViewModel.SaveData));

            // Progress
            var progressIndicator = new ActivityIndicator();
            var progressLayout = new StackLayout { Children = { progressIndicator } };
            progressLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.ShowProgress));
            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(BillTypeSettingsViewModel.ShowProgress));
            progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(BillTypeSettingsViewModel.ShowProgress));

            BillTypeContent = new ContentView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        emailHeader,
                        emailEntry,
                        EmailError,
                        cbDetailedBill,
                        smsHeader,
                        CbSmsReminder,
                        smsMandatoryError,
                        dueHeader,
                        dueReminderLayout,
                        phoneLayout,
                        saveButton
                    }
                }
            };

            ParentLayout = new StackLayout
            {
                Children = { BillTypeContent, progressLayout }
            };

            Content = new ScrollView { Content = ParentLayout };
        }
    }
}
