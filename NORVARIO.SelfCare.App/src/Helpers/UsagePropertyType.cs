namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Usage is 0 and the default.
    /// </summary>
    public enum UsagePropertyType
    {
        /// <summary>
        /// Title of  the property from case PropertyType, UnlimitedText,NoLimitConsum, Usage
        /// </summary>
        Usage,

        /// <summary>
        /// body from case PropertyType, UnlimitedText,NoLimitConsum, Usage
        /// </summary>
        Limit
    }
}
