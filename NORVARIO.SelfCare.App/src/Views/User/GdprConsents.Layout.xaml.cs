/*
 * Builds the page's view tree in code: a scrolling title, an empty content slot and save and close
 * buttons, covered by an overlay and spinner while ShowProgress is true.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class GdprConsents : CyvotorContentPage
    {
        private DataTemplate AttributesTemplate;
        private DataTemplate GdprDataTemplate;
        private ContentView ConsentContent;
        private CyvotorBobButton SaveButton;
        private StackLayout ButtonArea;
        private AbsoluteLayout AbsoluteTopLayout;

        /// <summary>
        /// The overlay and spinner are added after ButtonArea, so they draw above the scrolling
        /// content.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            AttributesTemplate = new DataTemplate();
            ((IDataTemplate)AttributesTemplate).LoadTemplate = new GdprItemTemplate
            {
                parentValues = new object[] { AttributesTemplate, resources, this },
                root = this
            }.LoadDataTemplate;
            resources.Add("AttributesTemplate", AttributesTemplate);

            GdprDataTemplate = new DataTemplate();
            ((IDataTemplate)GdprDataTemplate).LoadTemplate = new GdprItemTemplate
            {
                parentValues = new object[] { GdprDataTemplate, resources, this },
                root = this
            }.LoadDataTemplate;
            resources.Add("GdprDataTemplate", GdprDataTemplate);

            var titleLabel = new Label
            {
                Margin = new Thickness(15, 15, 15, 5),
                Text = GdprResources.GdprPrivacy,
                FontSize = 25
            };
            titleLabel.SetDynamicResource(StyleProperty, "LabelBobBold");

            ConsentContent = new ContentView();

            SaveButton = new CyvotorBobButton();
            SaveButton.SetValue(CyvotorBaseButton.TextProperty, GdprResources.GdprSaveButton);
            SaveButton.SetDynamicResource(StyleProperty, "MainButton");
            SaveButton.SetBinding(CyvotorBaseButton.CommandProperty, nameof(GdprConsentsViewModel.SaveDataCommand));
            SaveButton.VerticalOptions = LayoutOptions.EndAndExpand;
            SaveButton.SetBinding(IsVisibleProperty, nameof(GdprConsentsViewModel.ShowSaveButton));

            var closeButton = new CyvotorHollowButton();
            closeButton.SetValue(CyvotorBaseButton.TextProperty, CommonResources.ButtonClose);
            closeButton.SetDynamicResource(StyleProperty, "HollowButton");
            closeButton.SetBinding(CyvotorBaseButton.CommandProperty, nameof(GdprConsentsViewModel.CloseCommand));
            closeButton.VerticalOptions = LayoutOptions.End;
            closeButton.Margin = new Thickness(0, 10, 0, 0);

            var buttonsLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(20, 0, 20, 20)
            };
            buttonsLayout.Children.Add(SaveButton);
            buttonsLayout.Children.Add(closeButton);

            var contentLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentLayout.Children.Add(titleLabel);
            contentLayout.Children.Add(ConsentContent);
            contentLayout.Children.Add(buttonsLayout);

            var scrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = contentLayout
            };

            ButtonArea = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(ButtonArea, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(ButtonArea, new Rectangle(0, 0, 1, 1));
            ButtonArea.Children.Add(scrollView);

            var overlay = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(1, 1, 1, 1));
            overlay.SetBinding(IsVisibleProperty, nameof(GdprConsentsViewModel.ShowProgress));
            overlay.BackgroundColor = (Color)Application.Current.Resources["ActivityOverlayColor"];

            var activityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100, 100));
            activityIndicator.SetBinding(IsVisibleProperty, nameof(GdprConsentsViewModel.ShowProgress));
            activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, nameof(GdprConsentsViewModel.ShowProgress));
            activityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];

            AbsoluteTopLayout = new AbsoluteLayout();
            AbsoluteTopLayout.Children.Add(ButtonArea);
            AbsoluteTopLayout.Children.Add(overlay);
            AbsoluteTopLayout.Children.Add(activityIndicator);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("AttributesTemplate", AttributesTemplate);
            nameScope.RegisterName("GdprDataTemplate", GdprDataTemplate);
            nameScope.RegisterName("AbsoluteTopLayout", AbsoluteTopLayout);
            nameScope.RegisterName("ButtonArea", ButtonArea);
            nameScope.RegisterName("ConsentContent", ConsentContent);
            nameScope.RegisterName("SaveButton", SaveButton);
            AbsoluteTopLayout.StyleId = AbsoluteTopLayout.StyleId ?? "AbsoluteTopLayout";
            ButtonArea.StyleId = ButtonArea.StyleId ?? "ButtonArea";
            ConsentContent.StyleId = ConsentContent.StyleId ?? "ConsentContent";
            SaveButton.StyleId = SaveButton.StyleId ?? "SaveButton";

            Resources = resources;
            SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
            ViewModelLocator.SetAutowireViewModel(this, true);
            Title = "zasebnost";
            Content = AbsoluteTopLayout;
        }
    }
}
