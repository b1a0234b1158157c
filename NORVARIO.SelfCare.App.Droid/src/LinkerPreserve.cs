/*
 * Defines an empty Preserve attribute and an empty static class marked with it.
 */
namespace NORVARIO.SelfCare.App.Droid
{
    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve()
        {
        }
    }

    public class PreserveAttribute : System.Attribute
    {
    }
}
