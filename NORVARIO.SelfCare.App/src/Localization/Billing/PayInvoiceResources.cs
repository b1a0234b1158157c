/*
 * Supplies the payment page title from a table holding one culture and one key, using the same
 * static lookup and culture check as the other resource classes in this namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing
{
	public class PayInvoiceResources{
		
		/// <summary>
		/// Independent of the culture fields in the sibling classes; switching here affects only
		/// PayInvoiceTitle.
		/// </summary>
		private static string _selectedCulture = "sl";
		private static readonly string[] SupportedCultures = { "sl" };
		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>(){
{ "sl",
new Dictionary<string, string>(){
{
"PayInvoiceTitle", @"plačilo računa" }
} }};public static void SetActiveCulture(string culture) {
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
    }

    public static string PayInvoiceTitle {
        // Throws KeyNotFoundException if a culture is added to Entries without this key.
        get { return Entries[_selectedCulture]["PayInvoiceTitle"]; }
    }
    
public PayInvoiceResources() {
        }}}
