using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Models
{
    /// <summary>
    /// One value shown on the package pages, with the way its text is to be read (plain or HTML).
    /// </summary>
    public class PropertyModel
    {
        public string Value { get; set; }

        /// <summary>
        /// Text unless set; HTML values are shown as formatted text.
        /// </summary>
        public TextType TextType { get; set; } = TextType.Text;
    }
}
