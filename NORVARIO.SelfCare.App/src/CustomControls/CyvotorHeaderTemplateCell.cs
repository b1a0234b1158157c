/*
 * Defines a list group header cell whose view is a white stack layout wrapping a black label. The
 * label text is bound to a GroupName property on the cell's binding context.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorHeaderTemplateCell : ViewCell
    {
        public CyvotorHeaderTemplateCell()
        {
            Label headerLabel = new Label
            {
                TextColor = Color.Black
            };

            // The path is resolved against the cell's BindingContext; if that object has no
            // GroupName property, the binding fails without throwing and the label stays empty.
            headerLabel.SetBinding(Label.TextProperty, "GroupName");

            StackLayout layout = new StackLayout()
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill,

                Children =
                    {
                        new ContentView
                        {
                            VerticalOptions = LayoutOptions.Center,
                            Content = headerLabel,
                        }
                    }
            };

            View = layout;
        }
    }
}
