/*
 * Lists the option ids that should be active, with the shared RequestBase fields.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class SaveOptionsRequest : RequestBase
    {
        public List<string> ActiveOptionIds { get; set; }

        /// <summary>
        /// With ids ["a", "b"] this returns "ActiveOptionsIds: a, b " followed by the base text; a
        /// null list returns only the base text.
        /// </summary>
        public override string ToString()
        {
            if (ActiveOptionIds == null)
            {
                return base.ToString();
            }
            return $"ActiveOptionsIds: {string.Join(", ", ActiveOptionIds)} {base.ToString()}";
        }
    }
}
