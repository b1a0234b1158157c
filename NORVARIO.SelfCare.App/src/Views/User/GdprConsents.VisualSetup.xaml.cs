/*
 * Builds a full-size image at page setup that starts invisible and fades in shortly afterwards,
 * and connects the consent tree view to the view model whenever the page's binding context
 * changes. The image is placed in MainGrid across two rows. The fade runs in the background and
 * then switches to the main thread.
 */
using System;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.ViewModels;
using FFImageLoading;
using FFImageLoading.Forms.Platform;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GdprConsents : CyvotorContentPage
    {
        public GdprConsents()
        {
            VisualSetup();
        }

        private void VisualSetup()
        {
            // Opacity starts at 0 so that FadeTo(1) below animates from fully hidden to fully
            // visible.
            var cachedImage = new CachedImage
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageSource.FromFile("ic_gdpr_info.png"),
                Aspect = Aspect.AspectFill,
                FadeAnimationEnabled = true,
                Opacity = 0
            };
            CommonContentGrid.SetPageVisible(cachedImage);
            FadeImageIn(cachedImage, 650);
            // Column 0, row 2; with the row span below, the image covers rows 2 and 3.
            MainGrid.Children.Add(cachedImage, 0, 2);
            Grid.SetRowSpan(cachedImage, 2);
        }

        private void FadeImageIn(CachedImage cachedImage, uint animationLength)
        {
            // Fire-and-forget: the page never awaits this. Full opacity comes about 300 ms plus
            // animationLength after the call, for example 300 + 650 = 950 ms.
            Task.Run(async () =>
            {
                await Task.Delay(300);
                // FadeTo changes a visual property, so it is marshalled back to the main thread
                // from the worker task.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await cachedImage.FadeTo(1, animationLength);
                });
            });
        }


        #region Classic Actions

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            TreeView<CyvotorGdprItem> consentTreeView = GdprConsentElements as TreeView<CyvotorGdprItem>;

            // BindingContext must be a GdprViewModel and GdprConsentElements a
            // TreeView<CyvotorGdprItem>. A context that is not a GdprViewModel (such as null) is skipped;
            // if the tree view cast yields null, this line throws.
            var gdprViewModel = this.BindingContext as GdprViewModel;
            if (gdprViewModel == null)
                return;
            // The tree view gets its own binding context, the first-level items, instead of
            // inheriting the page's whole view model.
            consentTreeView.BindingContext = gdprViewModel.GdprFirstLevel;
        }

        #endregion
    }
}
