// Stand-in for ModernHttpClient (not served here): written from this project's callers.
using System.Net.Http;

namespace ModernHttpClient
{
    /// <summary>
    /// The HTTP handler: .NET's own.
    /// </summary>
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
