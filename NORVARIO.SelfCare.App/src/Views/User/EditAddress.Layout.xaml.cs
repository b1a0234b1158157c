/*
 * Builds the address-editing page in code: a scroll view with an address-type radio group, four
 * stacked address entries, a suggestion list and a change button, under a progress overlay bound
 * to ShowProgress. Values move through bindings to view-model properties, and the page's tap,
 * focus, text and selection handlers are attached here.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.User;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class EditAddress : CyvotorBaseContentPage
    {
        private CyvotorScrollView Sw;
        private StackLayout MainLayout;
        private StackLayout Panner;
        /// <summary>
        /// Entries sit 70 apart (street 0, house number 70, post code 140, city 210), while the
        /// suggestion panel, added last at street Y+60, is drawn over the entries below it.
        /// </summary>
        private RelativeLayout RelativeBox;
        private CyvotorBindableRadioGroup AddressTypeGroup;
        private CyvotorEntry2 StreetNameEntry;
        private CyvotorEntry2 HouseNumberEntry;
        private CyvotorEntry2 PostCodeEntry;

        private void InitializeComponent()
        {
            SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
            SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
            Title = "sprememba naslova";

            var rootLayout = new AbsoluteLayout();

            var pageLayout = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(pageLayout, new Rectangle(0, 0, 1, 1));

            Sw = new CyvotorScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_OnTapped;
            Sw.GestureRecognizers.Add(tapGestureRecognizer);

            MainLayout = new StackLayout
            {
                Margin = new Thickness(15, 15, 15, 0),
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var addressTypeLabel = new Label
            {
                Text = EditAddressResources.AddressType,
                Margin = new Thickness(0, 10, 0, 0)
            };
            addressTypeLabel.SetDynamicResource(StyleProperty, "LabelNormalShadow");
            addressTypeLabel.FontSize = 16;
            MainLayout.Children.Add(addressTypeLabel);

            AddressTypeGroup = new CyvotorBindableRadioGroup();
            AddressTypeGroup.SetBinding(CyvotorBindableRadioGroup.SelectedIndexProperty, "AddressTypeRadioIndex");
            MainLayout.Children.Add(AddressTypeGroup);

            var addressTypeGrid = new Grid
            {
                Margin = new Thickness(0, 15, 0, 0)
            };
            addressTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            addressTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            addressTypeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var personalLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(personalLayout, 0);
            Grid.SetColumn(personalLayout, 0);

            var personalRadio = new CyvotorRadioButton
            {
                Group = AddressTypeGroup,
                RadioId = 0,
                IsEnabled = false
            };
            personalLayout.Children.Add(personalRadio);

            var personalLabel = new Label
            {
                Text = EditAddressResources.AddressTypePersonal,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            personalLabel.SetDynamicResource(StyleProperty, "LabelNormalShadow");
            personalLabel.FontSize = 16;
            personalLayout.Children.Add(personalLabel);

            addressTypeGrid.Children.Add(personalLayout);
            MainLayout.Children.Add(addressTypeGrid);

            RelativeBox = new RelativeLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 15, 10, 0)
            };

            StreetNameEntry = new CyvotorEntry2();
            StreetNameEntry.SetValue(CyvotorEntry2.PlaceholderProperty, EditAddressResources.StreetName);
            StreetNameEntry.Focused += StreetNameEntry_OnFocused;
            StreetNameEntry.TextChanged += CyvotorEntry_OnTextChanged;
            StreetNameEntry.SetDynamicResource(StyleProperty, "CyvotorEntry2Default");
            StreetNameEntry.SetBinding(CyvotorEntry2.TextProperty, "CustomerStreetName");
            StreetNameEntry.Unfocused += StreetNameEntry_OnUnfocused;
            StreetNameEntry.SetValue(CyvotorEntry2.KeyboardProperty, Keyboard.Plain);
            RelativeBox.Children.Add(StreetNameEntry,
                Constraint.RelativeToParent(parent => parent.X),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => parent.Width));

            HouseNumberEntry = new CyvotorEntry2();
            HouseNumberEntry.SetValue(CyvotorEntry2.PlaceholderProperty, EditAddressResources.HouseNumber);
            HouseNumberEntry.SetDynamicResource(StyleProperty, "CyvotorEntry2Default");
            HouseNumberEntry.SetBinding(CyvotorEntry2.TextProperty, "CustomerHouseNumber");
            RelativeBox.Children.Add(HouseNumberEntry,
                Constraint.RelativeToParent(parent => parent.X),
                Constraint.RelativeToView(StreetNameEntry, (parent, view) => view.Y + 70),
                Constraint.RelativeToParent(parent => parent.Width));

            PostCodeEntry = new CyvotorEntry2();
            PostCodeEntry.SetValue(CyvotorEntry2.PlaceholderProperty, EditAddressResources.PostCode);
            PostCodeEntry.SetDynamicResource(StyleProperty, "CyvotorEntry2Default");
            PostCodeEntry.SetBinding(CyvotorEntry2.TextProperty, "CustomerPostCode");
            PostCodeEntry.SetValue(CyvotorEntry2.KeyboardProperty, Keyboard.Numeric);
            PostCodeEntry.SetValue(CyvotorEntry2.IsEnabledProperty, false);
            RelativeBox.Children.Add(PostCodeEntry,
                Constraint.RelativeToParent(parent => parent.X),
                Constraint.RelativeToView(HouseNumberEntry, (parent, view) => view.Y + 70),
                Constraint.RelativeToParent(parent => parent.Width));

            var cityEntry = new CyvotorEntry2();
            cityEntry.SetValue(CyvotorEntry2.PlaceholderProperty, EditAddressResources.City);
            cityEntry.SetDynamicResource(StyleProperty, "CyvotorEntry2Default");
            cityEntry.SetBinding(CyvotorEntry2.TextProperty, "CustomerCity");
            cityEntry.SetValue(CyvotorEntry2.IsEnabledProperty, false);
            RelativeBox.Children.Add(cityEntry,
                Constraint.RelativeToParent(parent => parent.X),
                Constraint.RelativeToView(PostCodeEntry, (parent, view) => view.Y + 70),
                Constraint.RelativeToParent(parent => parent.Width));

            var suggestionsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0),
                Spacing = 0
            };
            suggestionsLayout.SetBinding(HeightRequestProperty, "SuggestionHeight");
            suggestionsLayout.SetBinding(IsVisibleProperty, "IsSuggestionListVisible");

            var outerFrame = new StackLayout();
            outerFrame.SetDynamicResource(StyleProperty, "OuterFrame");

            var innerFrame = new StackLayout();
            innerFrame.SetDynamicResource(StyleProperty, "InnerFrameSuggestions");

            var suggestionList = new CyvotorListView();
            suggestionList.SetBinding(ListView.ItemsSourceProperty, "AddressList");
            suggestionList.ItemSelected += ListView_OnItemSelected;
            suggestionList.SetBinding(IsVisibleProperty, new Binding("IsSuggestionListEmpty",
                converter: (IValueConverter)Application.Current.Resources["NegatedConverter"]));
            suggestionList.ItemTemplate = CreateSuggestionTemplate();
            innerFrame.Children.Add(suggestionList);

            var notFoundLabel = new Label
            {
                Text = "Vpisanega naslova ni v seznamu. Spremembo naslova prosimo uredite na številki za podporo uporabnikom 012 345 678."
            };
            notFoundLabel.SetDynamicResource(StyleProperty, "LabelNormal");
            notFoundLabel.FontSize = 16;
            notFoundLabel.SetBinding(IsVisibleProperty, "IsSuggestionListEmpty");
            innerFrame.Children.Add(notFoundLabel);

            outerFrame.Children.Add(innerFrame);
            suggestionsLayout.Children.Add(outerFrame);
            RelativeBox.Children.Add(suggestionsLayout,
                Constraint.RelativeToParent(parent => parent.X),
                Constraint.RelativeToView(StreetNameEntry, (parent, view) => view.Y + 60),
                Constraint.RelativeToParent(parent => parent.Width));

            MainLayout.Children.Add(RelativeBox);

            var changeButton = new CyvotorBobButton();
            changeButton.SetValue(CyvotorBaseButton.TextProperty, CommonResources.ButtonChange);
            changeButton.SetDynamicResource(StyleProperty, "MainButton");
            changeButton.SetBinding(CyvotorBaseButton.CommandProperty, "SendData");
            changeButton.VerticalOptions = LayoutOptions.EndAndExpand;
            changeButton.Margin = new Thickness(0, 30, 0, 20);
            MainLayout.Children.Add(changeButton);

            Panner = new StackLayout
            {
                IsVisible = false,
                HeightRequest = 1200
            };
            MainLayout.Children.Add(Panner);

            Sw.Content = MainLayout;
            pageLayout.Children.Add(Sw);
            rootLayout.Children.Add(pageLayout);

            var progressOverlay = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutFlags(progressOverlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(progressOverlay, new Rectangle(1, 1, 1, 1));
            progressOverlay.SetBinding(IsVisibleProperty, "ShowProgress");
            progressOverlay.BackgroundColor = (Color)Application.Current.Resources["ActivityOverlayColor"];
            rootLayout.Children.Add(progressOverlay);

            var activityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100, 100));
            activityIndicator.SetBinding(IsVisibleProperty, "ShowProgress");
            activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, "ShowProgress");
            activityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];
            rootLayout.Children.Add(activityIndicator);

            Content = rootLayout;
        }

        /// <summary>
        /// One suggestion row: the street line with the post office under it.
        /// </summary>
        static DataTemplate CreateSuggestionTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "MasterLine");
                cell.SetBinding(TextCell.DetailProperty, "DetailLine");
                cell.SetDynamicResource(TextCell.TextColorProperty, "LabelMainColor");
                return cell;
            });
        }
    }
}
