using System;
using NORVARIO.SelfCare.App.Domain.System;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Platform service that writes downloaded bytes to device storage.
    /// </summary>
    public interface IFileDownload
    {
        /// <summary>
        /// save file with name and bytes resumed from api
        /// </summary>
        /// <param name="name">name of the file that must look the user(name.extension)</param>
        /// <param name="bytes">bytes aquired from the api</param>
        /// <param name="filePath">the path of the saved file</param>
        /// <param name="callbackAction">action that opens the file</param>

        FileSaveResult Save(string name, byte[] bytes, out string filePath, Action callbackAction);
    }
}
