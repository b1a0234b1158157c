/*
 * Implements ITextMeter by handing each measurement to the ITextMeter implementation that
 * DependencyService resolves.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    public class TextMeter : ITextMeter
    {
        public double MeasureTextSize(string text, double height, double fontSize, string fontName = null)
        {
            return DependencyService.Get<ITextMeter>().MeasureTextSize(text, height, fontSize, fontName);
        }
    }
}
