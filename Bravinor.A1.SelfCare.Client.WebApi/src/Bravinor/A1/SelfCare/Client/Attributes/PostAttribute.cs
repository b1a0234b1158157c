/*
 * Marks a client method as an HTTP POST on the relative path given.
 */
using System.Net.Http;

namespace Bravinor.A1.SelfCare.Client.Attributes
{
    public class PostAttribute : HttpAttribute
    {
        public override HttpMethod Method {get { return HttpMethod.Post;} }

        public PostAttribute(string path) : base(path){}
    }
}
