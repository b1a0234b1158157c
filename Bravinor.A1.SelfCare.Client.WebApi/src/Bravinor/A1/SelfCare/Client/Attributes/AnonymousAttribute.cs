/*
 * Declares an empty marker attribute with no members or constructor arguments.
 */
using System;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public class AnonymousAttribute : Attribute { }
}
