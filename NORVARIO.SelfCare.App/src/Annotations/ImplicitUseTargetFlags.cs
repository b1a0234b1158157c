/*
 * Bit flags for implicit-use targets; Default equals Itself (1), and WithMembers combines Itself
 * and Members as 1 | 2 = 3.
 */
using System;

namespace NORVARIO.SelfCare.App.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,

        Members = 2,

        WithMembers = Itself | Members
    }
}
