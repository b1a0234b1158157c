/*
 * Declares one call that checks a promo code and returns a CheckPromoCode result.
 */
using Bravinor.A1.SelfCare.Model.Bob;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IBobPromoCode
    {	
		Task<CheckPromoCode> CheckCodeAsync(CheckPromoCodeRequest request);
    }
}
