namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Over is 0 and the default position.
    /// </summary>
    public enum InfoTextPosition
    {
        /// <summary>
        /// Info text will be displayed over the element
        /// </summary>
        Over,

        /// <summary>
        /// Info text will be displayed under the element
        /// </summary>
        Under,

        /// <summary>
        /// Info text above the element, the same position as Over
        /// </summary>
        Top = Over
    }
}
