/*
 * Measures the pixel width of text laid out in a throwaway TextView, using a pixel font size and
 * an optional font family name. The typeface created for the most recent font name is cached
 * between calls.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using NORVARIO.SelfCare.App.Helpers;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public class TextMeterImplementation : ITextMeter
    {
        private Typeface _textTypeface;
        private string _textTypefaceName;

        public double MeasureTextSize(string text, double height, double fontSize, string fontName = null)
        {
            var textView = new TextView(Application.Context)
            {
                Typeface = GetTypeface(fontName)
            };
            textView.SetText(text, TextView.BufferType.Normal);
            textView.SetTextSize(ComplexUnitType.Px, (float)fontSize);

            // The height argument caps the width here, so the measured width never exceeds it and
            // longer text wraps onto more lines. The vertical size is left unbounded.
            var widthMeasureSpec = View.MeasureSpec.MakeMeasureSpec((int)height, MeasureSpecMode.AtMost);
            var heightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            textView.Measure(widthMeasureSpec, heightMeasureSpec);

            return textView.MeasuredWidth;
        }

        private Typeface GetTypeface(string fontName)
        {
            // A null name returns the default typeface and leaves the cache as it was.
            if (fontName == null)
            {
                return Typeface.Default;
            }

            // The last typeface created is cached and returned again while the same fontName
            // is asked for.
            if (_textTypeface == null || _textTypefaceName != fontName)
            {
                _textTypeface = Typeface.Create(fontName, TypefaceStyle.Normal);
                _textTypefaceName = fontName;
            }

            return _textTypeface;
        }
    }
}
