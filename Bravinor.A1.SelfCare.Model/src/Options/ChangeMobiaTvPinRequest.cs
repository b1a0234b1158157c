/*
 * Carries the NewPin to set, with the shared request fields from RequestBase.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class ChangeMobiaTvPinRequest : RequestBase
    {
        public string NewPin { get; set; }
    }
}
