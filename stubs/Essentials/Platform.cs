// Stand-in for Xamarin.Essentials (the served build throws off a phone): written from this project's callers.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The stand-in phone: where it keeps its files.
    /// </summary>
    public static class Platform
    {
        private static string _dataFolder;

        /// <summary>
        /// The folder of the stand-in phone's stored data (preferences, secure storage). Set by the
        /// host; otherwise the environment variable SELFCARE_PHONE_DIR, otherwise a folder under
        /// the temporary directory.
        /// </summary>
        public static string DataFolder
        {
            get
            {
                string folder = _dataFolder
                    ?? Environment.GetEnvironmentVariable("SELFCARE_PHONE_DIR")
                    ?? Path.Combine(Path.GetTempPath(), "selfcare-phone");
                Directory.CreateDirectory(folder);
                return folder;
            }
            set => _dataFolder = value;
        }

        /// <summary>
        /// Called by the Android activity when it is created; the stand-in phone needs nothing
        /// from it.
        /// </summary>
        public static void Init(object activity, object bundle)
        {
        }
    }
}
