/*
 * Abstract attribute base that pairs a path string with an HTTP method that each subclass
 * supplies.
 */
using System.Net.Http;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public abstract class HttpAttribute : System.Attribute
    {
        public string Path { get; protected set; }

        protected HttpAttribute(string path)
        {
            // The path is stored as given, with no check for null or empty.
            this.Path = path;
        }

        public abstract HttpMethod Method { get; } 
    }
}
