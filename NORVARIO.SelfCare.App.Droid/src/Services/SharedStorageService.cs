/*
 * Stub storage service: saving discards the data, and every read returns null whatever the key.
 */
namespace NORVARIO.SelfCare.App.Droid.Services
{
    using NORVARIO.SelfCare.App.Services;

    public class SharedStorageService : ISharedStorageService
    {
        public void SaveToSharedStorage(string key, string data)
        {
        }

        public string GetStringValue(string key)
        {
            return null;
        }
    }
}
