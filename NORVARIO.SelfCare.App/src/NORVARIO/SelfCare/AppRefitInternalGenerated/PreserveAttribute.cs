/*
 * Declares an internal marker attribute with two flag fields and no logic of its own; the
 * generated survey client class is tagged with it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace NORVARIO.SelfCare.AppRefitInternalGenerated
{
    /// <summary>
    /// Not valid on assemblies, modules, parameters, return values or generic parameters.
    /// </summary>
    [AttributeUsage (
        AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | 
        AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | 
        AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | 
        AttributeTargets.Delegate)]
    [ExcludeFromCodeCoverage]
    [EditorBrowsable (EditorBrowsableState.Never)]
    sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// Set as a named argument, e.g. [Preserve(AllMembers = true)]; unset, it stays false.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
