/*
 * Reports the outcome of saving a file: its name, path, success flag, and error code with message.
 */
namespace NORVARIO.SelfCare.App.Domain.System
{
    public class FileSaveResult
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string ErrorMessage { get; set; }
        public int ErrorCode { get; set; }
        public bool Success { get; set; }
    }
}
