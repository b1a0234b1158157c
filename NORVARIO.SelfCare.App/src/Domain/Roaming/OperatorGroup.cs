/*
 * A list of roaming operators labeled with a group name.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain.Roaming
{
    public class OperatorGroup : List<CyvotorOperator>
    {
        public string GroupName { get; set; }
    }
}
