/*
 * Sizes and resets the address-suggestion list of the edit-address page, using the page's view
 * model, cast to EditAddressViewModel, as shared state. OnLayoutChanged takes the list as sender
 * and fits it to its RelativeLayout container, capped at 80% of the main page height. When either
 * is hidden, it clears the suggestion state instead. OnSelected runs the view model's SendData
 * command for a picked suggestion.
 */
using System;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.State;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Binding = Xamarin.Forms.Binding;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAddress : CyvotorBaseContentPage
    {
        public EditAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each suggestion becomes a two-line cell bound to its MasterLine and DetailLine; the
        /// colour is a dynamic resource, so it follows theme changes.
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

        void OnLayoutChanged(object s, EventArgs ee)
        {
            var w = (s as View)?.Bounds.Width ?? 0;
            // A sender that is not a View, or is not laid out yet, gives a width below 1, so
            // nothing is set.
            if (w < 1)
                return;

            double textH = this.OnMeasure(-1, -1).Request.Width / 9d * 16d;
            double h = 0.7d * (Width * (16d / 9d)) - textH; // const 0.7
            var maxAllowedHeight = 0.8d * Application.Current.MainPage.Height;

            var child = ((s as View)?.Parent as View).Parent as RelativeLayout;
            if (child == null)
                return;

            if (child.IsVisible && (s as View).IsVisible)
            {
                // Example: container 900 high and page 1000 high give a cap of 800, so the height
                // is 800.
                h = Math.Min(child.Height, maxAllowedHeight);
                (ViewModel as EditAddressViewModel).SuggestionHeight = (int) h;
            }
            else
            {
                (ViewModel as EditAddressViewModel).SuggestionHeight = 0;
                (ViewModel as EditAddressViewModel).IsSuggestionListVisible = false;
                (ViewModel as EditAddressViewModel).AddressList = null;
                (ViewModel as EditAddressViewModel).IsSuggestionListEmpty = true;
                return;
            }

            // A null AddressList also counts as empty.
            if ((ViewModel as EditAddressViewModel).AddressList?.Count > 0)
                (ViewModel as EditAddressViewModel).IsSuggestionListEmpty = false;
            else
                (ViewModel as EditAddressViewModel).IsSuggestionListEmpty = true;
        }
        
        void OnSelected(object s, SelectedItemChangedEventArgs e)
        {
            // A cleared selection has no address to send.
            if (e.SelectedItem == null)
                return;
            
            (ViewModel as EditAddressViewModel).SendData.Execute();
        }
    }
}
