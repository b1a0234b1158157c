using System;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// Thrown when a template or a source gives something that cannot be shown as a view.
    /// </summary>
    public class InvalidVisualObjectException : Exception
    {
        /// <summary>
        /// invalidType is the type that was given instead of a view; source names where.
        /// </summary>
        public InvalidVisualObjectException(Type invalidType, string source)
            : base($"{source}: {invalidType} is neither a View nor a ViewCell.")
        {
            InvalidType = invalidType;
        }

        /// <summary>
        /// The type that was given instead of a view.
        /// </summary>
        public Type InvalidType { get; }
    }
}
