/*
 * Abstract request adding optional page, page size, sort field and sort direction;
 * Paging.FromQueryBase reads its paging values.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public abstract class QueryBase : RequestBase
    {
        public int? Page { get; set; }

        public int? PageSize { get; set; }

        public string SortBy { get; set; }

        public bool Ascending { get; set; }
    }
}
