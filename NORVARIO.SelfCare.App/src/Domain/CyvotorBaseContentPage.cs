/*
 * Base page that fits its content to the device safe area and links page appearance to the view
 * model. On iOS, each size change rewrites the content margin from SafeAreas bounds. On Android,
 * each appearance asks SafeAreas to reapply insets. Appearing also reports the screen for
 * analytics unless the view model opts out.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.ViewModels;
using Prism.Unity;
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Domain
{
    public class CyvotorBaseContentPage : ContentPage
    {
        private double _width;
        private double _height;

        private SafeAreas _safeAreas;

        public bool AssignTopMargin { get; set; }
        protected ViewModelBase viewModelBase;

        public CyvotorBaseContentPage()
        {
            // Requires Application.Current to be an XApp whose container can resolve SafeAreas;
            // the casts throw otherwise.
            _safeAreas = (SafeAreas)((XApp)Xamarin.Forms.Application.Current).Container.Resolve(typeof(SafeAreas));
        }

        void SetSafeBounds()
        {
            SafeBounds safeBounds = _safeAreas.GetSafeAreas();
            // The top inset is applied only when AssignTopMargin is set; otherwise the content's
            // existing top margin is kept.
            Content.Margin = new Thickness(safeBounds.Left, AssignTopMargin ? safeBounds.Top : Content.Margin.Top, safeBounds.Right, safeBounds.Bottom);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Skips rewriting the margin when layout reports the same size again.
            if (_width != width || _height != height)
            {
                _width = width;
                _height = height;

                if (Device.RuntimePlatform == Device.iOS)
				{
					SetSafeBounds();
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // With no binding context, the method returns before the Android inset request and the
            // analytics call.
            if (BindingContext == null)
                return;

            viewModelBase = BindingContext as ViewModelBase;
            if (Device.RuntimePlatform == Device.Android) 
                _safeAreas.RequestApplyInsets();

            if (BindingContext is ViewModelBase viewModel)
            {
                if (!viewModel.ExcludePageFromAnalytics)
                    viewModel.SetActiveScreen();
            }
        }

        public virtual async void OnResume()
        {
            // When night mode follows the system, a mismatch between the current theme and
            // XApp.CurrentTheme restarts the app through the bound view model, if any.
            if (Device.RuntimePlatform == Device.iOS && Helpers.Settings.NightMode == Services.NightMode.System)
            {
                if (await UiHelpers.GetCurrentTheme() != XApp.CurrentTheme)
                {
                    (this.BindingContext as ViewModelBase)?.RestartApp();
                }
            }
        }

        public virtual void OnPause()
        {
        }
    }
}
