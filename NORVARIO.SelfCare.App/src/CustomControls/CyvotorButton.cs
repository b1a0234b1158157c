/*
 * Extends Button so that an IsEnabled change swaps its background between two colours taken from
 * the application resources and reports the new state through IsEnabledChangedEvent.
 */
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using Prism;
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorButton : Button
    {
        public event EventHandler<EventArgs<bool>> IsEnabledChangedEvent;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsEnabledProperty.PropertyName)
            {
                // This replaces any BackgroundColor set on the button whenever IsEnabled changes,
                // and it reads both resource keys from the running application.
                this.BackgroundColor = IsEnabled ? (Color)PrismApplicationBase.Current.Resources["ButtonMainBackgroundColor"] : (Color)PrismApplicationBase.Current.Resources["ButtonMainBackgroundColorDisabled"];
                // Lets CyvotorBaseButton fade its glyph to match the new state.
                IsEnabledChangedEvent?.Invoke(this, IsEnabled);
            }
        }
    }
}
