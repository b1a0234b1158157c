/*
 * Marks a client method as an HTTP PUT on the relative path given.
 */
using System.Net.Http;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public class PutAttribute : HttpAttribute
    {
        public override HttpMethod Method {get { return HttpMethod.Put;} }

        public PutAttribute(string path) : base(path){}
    }
}
