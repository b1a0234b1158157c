 /*
  * Builds the past-usage page in code: month headers whose taps call the NavLeft/NavRight
  * handlers, a carousel bound to PastUsageList, and a no-data label and progress indicator toggled
  * by bindings.
  */
 using NORVARIO.SelfCare.App.CustomControls;
 using NORVARIO.SelfCare.App.Localization;
 using CarouselView.FormsPlugin.Abstractions;
 using Prism.Mvvm;
 using Xamarin.Forms;
 using Xamarin.Forms.Xaml;

 namespace NORVARIO.SelfCare.App.Views.Usage
 {
     // ReSharper disable once RedundantExtendsListEntry
     public partial class UsagePast2 : Domain.CyvotorContentPage
     {
         /// <summary>
         /// Assigned when InitializeComponent has run.
         /// </summary>
         private Label LeftChevron;
         private Label RightChevron;
         private CarouselViewControl UsageDetails;
         private StackLayout PageCrumbs;

         /// <summary>
         /// The main content binds IsVisible to NoData through NegatedConverter, so it and
         /// noDataLabel show alternately.
         /// </summary>
         private void InitializeComponent()
         {
             SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
             SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
             Title = CommonResources.TitlePastUsage;

             var root = new AbsoluteLayout();

             var outer = new StackLayout();
             AbsoluteLayout.SetLayoutFlags(outer, AbsoluteLayoutFlags.All);
             AbsoluteLayout.SetLayoutBounds(outer, new Rectangle(0d, 0d, 1d, 1d));

             var main = new StackLayout
             {
                 Orientation = StackOrientation.Vertical,
                 HorizontalOptions = LayoutOptions.FillAndExpand,
                 VerticalOptions = LayoutOptions.FillAndExpand
             };
             main.SetBinding(IsVisibleProperty,
                 new Binding("NoData", converter: (IValueConverter)Application.Current.Resources["NegatedConverter"]));

             var header = new StackLayout
             {
                 BackgroundColor = (Color)Application.Current.Resources["StackLayoutBackgroundGrey"],
                 HorizontalOptions = LayoutOptions.FillAndExpand,
                 HeightRequest = 65d,
                 MinimumHeightRequest = 65d
             };

             var grid = new Grid
             {
                 Margin = new Thickness(16d, 0d),
                 HorizontalOptions = LayoutOptions.FillAndExpand,
                 VerticalOptions = LayoutOptions.CenterAndExpand
             };
             grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
             grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
             grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
             grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

             var leftChevron = new Label
             {
                 VerticalOptions = LayoutOptions.CenterAndExpand,
                 FontSize = 18d
             };
             leftChevron.SetDynamicResource(StyleProperty, "Icon_ArrowLeft");
             Grid.SetColumn(leftChevron, 0);
             var leftChevronTap = new TapGestureRecognizer();
             leftChevronTap.Tapped += NavLeft_OnTapped;
             leftChevron.GestureRecognizers.Add(leftChevronTap);
             grid.Children.Add(leftChevron);

             var monthLeft = new Label();
             monthLeft.SetBinding(Label.TextProperty, "MonthLeft");
             monthLeft.SetDynamicResource(StyleProperty, "LabelNormal");
             monthLeft.FontSize = 18d;
             monthLeft.VerticalOptions = LayoutOptions.CenterAndExpand;
             monthLeft.HorizontalOptions = LayoutOptions.CenterAndExpand;
             Grid.SetColumn(monthLeft, 1);
             var monthLeftTap = new TapGestureRecognizer();
             monthLeftTap.Tapped += NavLeft_OnTapped;
             monthLeft.GestureRecognizers.Add(monthLeftTap);
             grid.Children.Add(monthLeft);

             var monthRight = new Label();
             monthRight.SetBinding(Label.TextProperty, "MonthRight");
             monthRight.SetDynamicResource(StyleProperty, "LabelNormal");
             monthRight.FontSize = 18d;
             monthRight.VerticalOptions = LayoutOptions.CenterAndExpand;
             monthRight.HorizontalOptions = LayoutOptions.CenterAndExpand;
             Grid.SetColumn(monthRight, 2);
             var monthRightTap = new TapGestureRecognizer();
             monthRightTap.Tapped += NavRight_OnTapped;
             monthRight.GestureRecognizers.Add(monthRightTap);
             grid.Children.Add(monthRight);

             var rightChevron = new Label
             {
                 VerticalOptions = LayoutOptions.CenterAndExpand,
                 FontSize = 18d
             };
             rightChevron.SetDynamicResource(StyleProperty, "Icon_ArrowRight");
             Grid.SetColumn(rightChevron, 3);
             var rightChevronTap = new TapGestureRecognizer();
             rightChevronTap.Tapped += NavRight_OnTapped;
             rightChevron.GestureRecognizers.Add(rightChevronTap);
             grid.Children.Add(rightChevron);

             header.Children.Add(grid);
             main.Children.Add(header);

             var usageDetails = new CarouselViewControl
             {
                 HorizontalOptions = LayoutOptions.FillAndExpand,
                 VerticalOptions = LayoutOptions.FillAndExpand
             };
             usageDetails.SetBinding(CarouselViewControl.ItemsSourceProperty, "PastUsageList");
             usageDetails.SetValue(CarouselViewControl.ItemTemplateProperty, CreatePastUsageOverviewTemplate());
             main.Children.Add(usageDetails);

             var pageCrumbs = new StackLayout
             {
                 Orientation = StackOrientation.Horizontal,
                 Spacing = 0d,
                 MinimumHeightRequest = 36d,
                 HorizontalOptions = LayoutOptions.Center
             };
             main.Children.Add(pageCrumbs);

             outer.Children.Add(main);

             var noDataLabel = new Label
             {
                 Text = CommonResources.NoData,
                 HorizontalOptions = LayoutOptions.CenterAndExpand,
                 Margin = new Thickness(10d, 0d, 5d, 30d)
             };
             noDataLabel.SetDynamicResource(StyleProperty, "LabelNormal");
             noDataLabel.FontSize = 14d;
             AbsoluteLayout.SetLayoutFlags(noDataLabel, AbsoluteLayoutFlags.All);
             AbsoluteLayout.SetLayoutBounds(noDataLabel, new Rectangle(0.5, 0.02, 0.5, 0.1));
             noDataLabel.SetBinding(IsVisibleProperty, "NoData");
             outer.Children.Add(noDataLabel);

             root.Children.Add(outer);

             var activityIndicator = new CyvotorActivityIndicator();
             AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
             AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100d, 100d));
             activityIndicator.SetBinding(IsVisibleProperty, "ShowProgress");
             activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, "ShowProgress");
             activityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];
             root.Children.Add(activityIndicator);

             LeftChevron = leftChevron;
             RightChevron = rightChevron;
             UsageDetails = usageDetails;
             PageCrumbs = pageCrumbs;

             Content = root;
         }
     }
 }
