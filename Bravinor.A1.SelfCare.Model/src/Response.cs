/*
 * Generic envelope pairing a data payload of type T with an ErrorModel.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class Response<T>
    {
        public T Data { get; set; }

        public ErrorModel Error { get; set; }
    }
}
