/*
 * Builds a navigation Uri from a page name: relative by default, or absolute with the fixed
 * BaseUri put in front.
 */
using System;

namespace NORVARIO.SelfCare.App.Helpers
{
    public static class NavigationBuilder
    {
        private const string BaseUri = "http://NORVARIO.SelfCare.App/";

        public static Uri BuildNavigation(string page, bool isAbsolute = false)
        {
            if (string.IsNullOrWhiteSpace(page))
            {
                // Empty and whitespace-only names are rejected here as well as null, all with
                // ArgumentNullException.
                throw new ArgumentNullException("page");
            }
            var uriString = (isAbsolute ? BaseUri : string.Empty) + page;
            return new Uri(uriString, isAbsolute ? UriKind.Absolute : UriKind.Relative);
        }
    }
}
