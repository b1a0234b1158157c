/*
 * Holds the resource keys as string constants so code that looks up a style, colour or converter
 * uses one shared spelling. Being const, each value is compiled into every place that uses it, so
 * a changed value takes effect only where that code is rebuilt.
 */
namespace NORVARIO.SelfCare.App.Constants
{
    /// <summary>
    /// Keys of the application resources (styles, colours, converters) that pages look up in
    /// code; each value is the key itself.
    /// </summary>
    public static class DynamicResources
    {
        /// <summary>
        /// Lookups match keys by exact string, so changing a value here without changing the
        /// resource's key makes every lookup through that constant miss.
        /// </summary>
        public const string ArrowLinkColor = "ArrowLinkColor";
        public const string ArrowShadowColor = "ArrowShadowColor";
        public const string BooleanArrowUpDownConverter = "BooleanArrowUpDownConverter";
        public const string Icon_ArrowDown = "Icon_ArrowDown";
        public const string Icon_ArrowRight = "Icon_ArrowRight";
        public const string Icon_ArrowUp = "Icon_ArrowUp";
        public const string Icon_Bulb = "Icon_Bulb";
        public const string InfoBoxBackgroundColor = "InfoBoxBackgroundColor";
        public const string InnerFrame = "InnerFrame";
        public const string InnerFrameInfoBox = "InnerFrameInfoBox";
        public const string LabelLinkColor = "LabelLinkColor";
        public const string LabelNormal = "LabelNormal";
        public const string LabelNormalLink = "LabelNormalLink";
        public const string LabelNormalShadow = "LabelNormalShadow";
        public const string MainButton = "MainButton";
        public const string OuterFrame = "OuterFrame";
        public const string SeparatorNoMargin = "SeparatorNoMargin";
        public const string StackLayoutBackgroundGrey = "StackLayoutBackgroundGrey";
    }
}
