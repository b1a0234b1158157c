namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Interface for measuring the height of a text component
    /// </summary>
    public interface ITextMeter
    {
        /// <summary>
        /// Measures the height of one line of text based on width and textSize
        /// </summary>
        /// <param name="text">if null or empty then default is "|"</param>
        /// <param name="height">maximum height allowed, fixed for android</param>
        /// <param name="fontSize"> size of the text</param>
        /// <param name="fontName">name of the string type font</param>
        double MeasureTextSize(string text, double height, double fontSize, string fontName = null);
    }
}
