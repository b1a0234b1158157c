namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// The outlined (secondary) button; its look comes from the "HollowButton" style. It uses a
    /// plain button, so its glyph keeps its colour when the button is disabled.
    /// </summary>
    public class CyvotorHollowButton : CyvotorBaseButton
    {
        public CyvotorHollowButton() : base(false)
        {
        }
    }
}
