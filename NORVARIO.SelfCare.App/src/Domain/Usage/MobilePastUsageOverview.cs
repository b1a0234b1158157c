/*
 * Holds preformatted strings for a two-column comparison of past mobile usage, one month per
 * column. Each usage category has a Left value, a Right value and a Title, lined up with MonthLeft
 * and MonthRight. The chevron flags and Step are plain values set by whoever builds the object;
 * nothing here computes them.
 */
namespace NORVARIO.SelfCare.App.Domain.Usage
{
    public class MobilePastUsageOverview
    {
        public bool ShowLeftChevron { get; set; }
        public bool ShowRightChevron { get; set; }
        public int Step { get; set; }

        /// <summary>
        /// Labels of the two compared columns; every Left and Right pair below lines up with them.
        /// </summary>
        public string MonthLeft { get; set; }
        public string MonthRight { get; set; }

        /// <summary>
        /// All values are strings, so any number formatting and units arrive already applied.
        /// </summary>
        public string CallsInsideLeft { get; set; }
        public string CallsInsideRight { get; set; }
        public string CallsInsideTitle { get; set; }

        public string CallsOutsideLeft { get; set; }
        public string CallsOutsideRight { get; set; }
        public string CallsOutsideTitle { get; set; }

        public string CallsFixedLineLeft { get; set; }
        public string CallsFixedLineRight { get; set; }
        public string CallsFixedLineTitle { get; set; }

        public string CallsInternationalLeft { get; set; }
        public string CallsInternationalRight { get; set; }
        public string CallsInternationalTitle { get; set; }

        public string CallsRoamingLeft { get; set; }
        public string CallsRoamingRight { get; set; }
        public string CallsRoamingTitle { get; set; }

        public string MessagesLeft { get; set; }
        public string MessagesRight { get; set; }
        public string MessagesTitle { get; set; }

        public string MessagesRoamingLeft { get; set; }
        public string MessagesRoamingRight { get; set; }
        public string MessagesRoamingTitle { get; set; }

        public string DataLeft { get; set; }
        public string DataRight { get; set; }
        public string DataTitle { get; set; }

        public string DataRoamingLeft { get; set; }
        public string DataRoamingRight { get; set; }
        public string DataRoamingTitle { get; set; }
    }
}
