/*
 * Platform service reporting the screen size as an array of floats.
 */
namespace NORVARIO.SelfCare.App.Services
{
    public interface IDeviceHelpers
    {
        float[] GetScreenSize();
    }
}
