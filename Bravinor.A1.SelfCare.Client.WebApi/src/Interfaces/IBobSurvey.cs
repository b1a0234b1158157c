/*
 * Declares one call that stores a BobSurveyModel and returns nothing.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobSurvey
    {
        Task InsertBobSurveyAsync(BobSurveyModel request);
    }
}
