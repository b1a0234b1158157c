/*
 * Builds the MyDevice page's visual tree in code: a device card and a SIM card with number, PUK1,
 * PUK2 and PIN2 rows sit in a padded, scrollable stack, under a progress overlay bound to
 * ShowProgress. The main layout, SIM card, device data frame and device name labels start hidden
 * and are held in fields.
 */
using System;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization.DeviceData;
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyDevice : CyvotorContentPage
    {
        private StackLayout MainLayout;
        private StackLayout MyDeviceDataFrame;
        private StackLayout SimLayout;
        private StackLayout Pin2Layout;
        private StackLayout Puk1Layout;
        private StackLayout Puk2Layout;
        private Label MyDeviceName;
        private Label MyDeviceNameError;
        private Label SimCardNumber;
        private Label Pin2;
        private Label Puk1;
        private Label Puk1LabelDesc;
        private Label Puk2;

        /// <summary>
        /// Children are added to the root AbsoluteLayout in order, so the overlay and the indicator
        /// draw on top of the content. The indicator is a fixed 100 by 100 box centred by
        /// proportional position.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(Page.TitleProperty, "moj telefon in SIM");
            this.SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            // Device section
            var deviceTitle = CreateLabel("LabelBobBold");
            deviceTitle.Text = MyDeviceResources.Title;
            deviceTitle.FontSize = 25;
            deviceTitle.Margin = new Thickness(0, 0, 0, 10);

            MyDeviceNameError = CreateDescriptionLabel(MyDeviceResources.Message_NoData);
            MyDeviceNameError.IsVisible = false;
            MyDeviceNameError.Margin = new Thickness(0, 10, 0, 0);

            MyDeviceName = CreateValueLabel();
            MyDeviceName.IsVisible = false;

            var deviceHeader = new StackLayout
            {
                Spacing = 0,
                Children = { deviceTitle, MyDeviceNameError, MyDeviceName }
            };

            var changeDeviceLabel = CreateLabel("LabelNormalLink");
            changeDeviceLabel.Text = MyDeviceResources.ChangeDevice;

            var arrowLabel = CreateLabel("Icon_ArrowRight");
            arrowLabel.SetDynamicResource(Label.TextColorProperty, "ArrowLinkColor");
            arrowLabel.FontSize = 14;
            arrowLabel.Margin = new Thickness(5, 0, 0, 0);

            var changeDeviceLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { changeDeviceLabel, arrowLabel }
            };
            var changeDeviceTap = new TapGestureRecognizer();
            changeDeviceTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ChangeDeviceCommand"));
            changeDeviceLayout.GestureRecognizers.Add(changeDeviceTap);

            MyDeviceDataFrame = new StackLayout
            {
                Spacing = 0,
                IsVisible = false,
                Children = { changeDeviceLayout }
            };

            var deviceInnerFrame = new StackLayout { Children = { deviceHeader, MyDeviceDataFrame } };
            deviceInnerFrame.SetDynamicResource(VisualElement.StyleProperty, "InnerFrame");

            var deviceOuterFrame = new StackLayout { Children = { deviceInnerFrame } };
            deviceOuterFrame.SetDynamicResource(VisualElement.StyleProperty, "OuterFrame");

            // SIM section
            var simTitle = CreateLabel("LabelBobDemi");
            simTitle.Text = MyDeviceResources.SimCardLabel;
            simTitle.FontSize = 25;
            simTitle.HorizontalOptions = LayoutOptions.Start;
            simTitle.VerticalOptions = LayoutOptions.End;

            var simHeader = new StackLayout { Spacing = 0, Children = { simTitle } };

            SimCardNumber = CreateValueLabel();
            var simNumberLayout = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    CreateSeparator(),
                    SimCardNumber,
                    CreateDescriptionLabel(MyDeviceResources.SimCardNumberLabel)
                }
            };

            Puk1 = CreateValueLabel();
            Puk1LabelDesc = CreateDescriptionLabel(MyDeviceResources.PUK1);
            Puk1Layout = new StackLayout
            {
                Spacing = 0,
                Children = { CreateSeparator(), Puk1, Puk1LabelDesc }
            };

            Puk2 = CreateValueLabel();
            Puk2Layout = new StackLayout
            {
                Spacing = 0,
                Children = { CreateSeparator(), Puk2, CreateDescriptionLabel(MyDeviceResources.PUK2) }
            };

            Pin2 = CreateValueLabel();
            Pin2Layout = new StackLayout
            {
                Spacing = 0,
                Children = { CreateSeparator(), Pin2, CreateDescriptionLabel(MyDeviceResources.PIN2) }
            };

            var simInnerFrame = new StackLayout
            {
                Children = { simHeader, simNumberLayout, Puk1Layout, Puk2Layout, Pin2Layout }
            };
            simInnerFrame.SetDynamicResource(VisualElement.StyleProperty, "InnerFrame");

            SimLayout = new StackLayout { IsVisible = false, Children = { simInnerFrame } };
            SimLayout.SetDynamicResource(VisualElement.StyleProperty, "OuterFrame");

            MainLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(10),
                Orientation = StackOrientation.Vertical,
                IsVisible = false,
                Children = { deviceOuterFrame, SimLayout }
            };

            var contentLayout = new StackLayout
            {
                Children = { new ScrollView { Content = MainLayout } }
            };
            AbsoluteLayout.SetLayoutFlags(contentLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(contentLayout, new Rectangle(0, 0, 1, 1));

            // Progress overlay
            var overlay = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(0, 0, 1, 1));
            overlay.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress"));
            overlay.BackgroundColor = (Color)GetStaticResource("ActivityOverlayColor");

            var activityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100, 100));
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowProgress"));
            activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, new Binding("ShowProgress"));
            activityIndicator.Color = (Color)GetStaticResource("ActivityIndicatorMain");

            Content = new AbsoluteLayout
            {
                Children = { contentLayout, overlay, activityIndicator }
            };
        }

        private static Label CreateLabel(string styleKey)
        {
            var label = new Label();
            label.SetDynamicResource(VisualElement.StyleProperty, styleKey);
            return label;
        }

        private static Label CreateValueLabel()
        {
            var label = CreateLabel("LabelNormal");
            label.FontSize = 20;
            label.HorizontalOptions = LayoutOptions.Start;
            return label;
        }

        private static Label CreateDescriptionLabel(string text)
        {
            var label = CreateLabel("LabelNormalShadow");
            label.Text = text;
            label.FontSize = 14;
            label.HorizontalOptions = LayoutOptions.Start;
            return label;
        }

        private static BoxView CreateSeparator()
        {
            var separator = new BoxView();
            separator.SetDynamicResource(VisualElement.StyleProperty, "SeparatorNoMargin");
            // The -20 horizontal margins let the line reach 20 units past each side of its row.
            separator.Margin = new Thickness(-20, 10, -20, 10);
            return separator;
        }

        /// <summary>
        /// Page resources are checked first, then application resources. A key missing from both is
        /// not caught here.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
