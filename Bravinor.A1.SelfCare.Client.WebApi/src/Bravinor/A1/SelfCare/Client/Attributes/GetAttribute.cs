/*
 * Marks a client method as an HTTP GET on the relative path given.
 */
using System.Net.Http;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public class GetAttribute : HttpAttribute
    {
        public override HttpMethod Method => HttpMethod.Get;

        public GetAttribute(string path) : base(path) { }
    }
}
