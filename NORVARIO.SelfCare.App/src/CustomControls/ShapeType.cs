/*
 * Shapes a custom control can take: circle or trapezoid.
 */
namespace NORVARIO.SelfCare.App.CustomControls
{
    public enum ShapeType
    {
        Circle,
        Trapezoid
    }
}
