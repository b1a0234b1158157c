/*
 * A ListView subclass that adds no behaviour beyond the base control.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorListView : ListView
    {
        public CyvotorListView()
        {

        }
    }
}
