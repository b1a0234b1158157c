/*
 * The Page getter never returns null or a value below 1: null, 0 or -3 read back as 1, while 5
 * reads as 5.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class PagingRequest
    {
        private int? page;

        public int? Page
        {
            get { return ((page ?? 0) >= 1) ? page : 1; }
            set { page = value; }

        }

        public int? PageSize { get; set; }
    }
}
