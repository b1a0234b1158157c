/*
 * Names three sort orders, and Random is the default value 0.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public enum SortOrder
    {
        Random, Asc, Desc
    }
}
