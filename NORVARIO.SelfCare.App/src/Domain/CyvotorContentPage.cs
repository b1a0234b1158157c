/*
 * Content page base adding an overridable back-press hook that returns true by default.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Domain
{
    public class CyvotorContentPage : CyvotorBaseContentPage
    {
        public virtual bool CyvotorBackPressed()
        {
            return true;
        }
    }
}
