using System;

namespace NORVARIO.SelfCare.App.Annotations
{
    /// <summary>
    /// Marks a parameter that must not be null, for code analysis. It has no effect at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
