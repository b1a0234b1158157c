/*
 * Binds a relative endpoint path to the HTTP DELETE verb for a client method.
 */
using System.Net.Http;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public class DeleteAttribute : HttpAttribute
    {
        public override HttpMethod Method => HttpMethod.Delete;

        public DeleteAttribute(string path) : base(path) { }
    }
}
