/*
 * Declares a parameterless call that returns a list of PhoneExport items.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobPhoneExport
    {
        Task<List<PhoneExport>> ExportPhonesAsync();
    }
}
