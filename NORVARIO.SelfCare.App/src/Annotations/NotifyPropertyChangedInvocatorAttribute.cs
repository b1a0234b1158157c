using System;

namespace NORVARIO.SelfCare.App.Annotations
{
    /// <summary>
    /// Marks the method that raises PropertyChanged, for code analysis. It has no effect at run
    /// time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
