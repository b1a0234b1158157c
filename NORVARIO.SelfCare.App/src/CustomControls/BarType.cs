/*
 * Bar styles for custom controls, by colour plus an infinite black variant.
 */
namespace NORVARIO.SelfCare.App.CustomControls
{
    public enum BarType
    {
        Blue,
        Red,
        Black,
        BlackInfinite
    }
}
