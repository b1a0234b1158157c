/*
 * Holds the services analysed for one period, together with the request filter that sets their
 * order and paging. PaginateAndOrderAnalysis first sorts Services by the filter's key, then,
 * unless ShowAllItems is set, has the filter compute its page count and keeps one page. Usage sort
 * keys pick an entry of each service's Usages list by fixed position, so every service must carry
 * its values in the same order and with enough entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class UsageAnalysisPeriod
    {
        public UsageAnalysisPeriod()
        {
            Services = new List<UsageAnalysisForService>();
        }

        public DateTime Period { get; set; }

        public GetUsageAnalysisOverviewRequest AnalysisFilter { get; set; }

        public List<UsageAnalysisForService> Services { get; set; }

        /// <summary>
        /// AnalysisFilter must be set. No page size is passed in, so AnalysisFilter.PageSize is
        /// used as it stands, and both it and Page are read with .Value after SetPageCount.
        /// </summary>
        public void PaginateAndOrderAnalysis()
        {
            if (Services == null || !Services.Any())
            {
                return;
            }

            OrderAnalysis();
            if (AnalysisFilter.ShowAllItems)
            {
                return;
            }

            AnalysisFilter.SetPageCount(Services);

            // Page is 1-based. Page 3 with a page size of 20 skips 40 services and keeps up to 20,
            // and a page past the end yields an empty list.
            Services = Services.Skip((AnalysisFilter.Page.Value - 1) * AnalysisFilter.PageSize.Value)
                .Take(AnalysisFilter.PageSize.Value).ToList();
        }

        /// <summary>
        /// Keys map to fixed indexes into Usages: calls internal 0, external 1, stationary 2,
        /// international 3, sms 4, data 5, calls from other country 6, sms from other country 7. A
        /// key with no case leaves the order unchanged, and only an exact "asc" sorts ascending.
        /// </summary>
        private void OrderAnalysis()
        {
            switch (AnalysisFilter.OrderBy)
            {
                case SupremeAdminAnalysisOrderBy.Service:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Service).ToList()
                        : Services.OrderByDescending(x => x.Service).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.CallsInternal:
                    // Sorting reads this index from every service. A service whose Usages list is
                    // too short for the index makes List's indexer throw during the sort.
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[0].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[0].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.CallsExternal:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[1].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[1].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.CallsStacionary:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[2].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[2].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.CallsInternational:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[3].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[3].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.CallsFromOtherCountry:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[6].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[6].SpentVolume).ToList();
                    break;
                // Sms reads index 4 even though it is declared after CallsFromOtherCountry. If the
                // usage list order changes, the column each key sorts by changes with it.
                case SupremeAdminAnalysisOrderBy.Sms:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[4].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[4].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.SmsFromOtherCountry:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[7].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[7].SpentVolume).ToList();
                    break;
                case SupremeAdminAnalysisOrderBy.Data:
                    Services = string.Equals("asc", AnalysisFilter.SortOrder)
                        ? Services.OrderBy(x => x.Usages[5].SpentVolume).ToList()
                        : Services.OrderByDescending(x => x.Usages[5].SpentVolume).ToList();
                    break;
            }
        }
    }
}
