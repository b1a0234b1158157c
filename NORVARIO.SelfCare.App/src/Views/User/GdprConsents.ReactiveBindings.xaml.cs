/*
 * Builds the consent screen's content from view-model data each time the page appears. Reactive
 * subscriptions watch the page's item templates together with the view model; when the attributes
 * or user consents list arrives, a styled ListView with the matching template is placed into the
 * shared ConsentContent container. Other subscriptions keep the save button and the content's
 * bottom padding in step with view-model flags and layout heights.
 */
using NORVARIO.SelfCare.App.Core.Helpers;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Navigation;
using NORVARIO.SelfCare.App.Traceability;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GdprConsents : CyvotorContentPage
    {
        public GdprConsents()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscriptions are made here rather than in the constructor so they are tied to the
            // page disappearing and set up again on each later appearance.
            this.WhenAnyValue(x => x.AttributesTemplate, a => a.ViewModel)
                .BindAndInvokeViewModel(x => x.Attributes, InitAttributes)
                .DisposeWhenDisappearing(this);

            this.WhenAnyValue(x => x.GdprDataTemplate, a => a.ViewModel)
                .BindAndInvokeViewModel(x => x.UserConsents, InitConsent)
                .DisposeWhenDisappearing(this);

            // Both builders replace ConsentContent.Content, so whichever list arrives last is the
            // one shown; a null list leaves the current content as it was.
            void InitConsent(IEnumerable<object> items)
            {
                if (items != null)
                {
                    var listView = new ListView
                    {
                        Style = (Style)Resources["ListViewStyle"],
                        ItemsSource = items,
                        ItemTemplate = GdprDataTemplate
                    };

                    ConsentContent.Content = listView;
                    OnPropertyChanged();
                }
            }

            void InitAttributes(IEnumerable<object> items)
            {
                if (items != null)
                {
                    var listView = new ListView
                    {
                        Style = (Style)Resources["ListViewStyle"],
                        ItemsSource = items,
                        ItemTemplate = AttributesTemplate
                    };

                    ConsentContent.Content = listView;
                    OnPropertyChanged();
                }
            }

            // The command and both flags are watched together, so the button is refreshed whenever
            // any one of them changes.
            this.WhenAnyValue(x => x.ViewModel.SaveDataCommand, x => x.ViewModel.DataUpdated, x => x.ViewModel.ShowSaveButton)
                .Subscribe(TrySetSaveCommand)
                .DisposeWhenDisappearing(this);

            this.WhenAnyValue(x => x.AbsoluteTopLayout.Height, x => x.ButtonArea.Height)
                .Subscribe(UpdateContentPadding)
                .DisposeWhenDisappearing(this);
        }

        /// <summary>
        /// Bottom padding is the top layout's height minus the button area's height; for example,
        /// heights of 600 and 80 give a padding of 520.
        /// </summary>
        private void UpdateContentPadding((double abs, double btn) tuple)
        {
            var height = tuple.abs - tuple.btn;
            ConsentContent.Padding = new Thickness(0, 0, 0, height);
        }

        private void TrySetSaveCommand((DelegateCommand saveCommand, bool dataSaved, bool showSaveButton) tuple)
        {
            // Once DataUpdated is true the button is disabled, yet it stays visible as long as
            // ShowSaveButton is true.
            SaveButton.IsEnabled = !tuple.dataSaved;
            SaveButton.Command = tuple.saveCommand;
            SaveButton.IsVisible = tuple.showSaveButton;
        }
    }
}
