/*
 * Switches each listed resource class to one culture by calling their SetActiveCulture methods in
 * a fixed order. If an exception stops the sequence partway, the classes already called keep the
 * new culture while the remaining ones keep their previous culture.
 */
namespace NORVARIO.SelfCare.App.Localization
{
	public static class LocaleManager
	{
		public static void SetActiveCulture(string culture)
		{
			CommonResources.SetActiveCulture(culture);
			Localization.User.LoginResources.SetActiveCulture(culture);
			Localization.General.HomeMasterMenuResources.SetActiveCulture(culture);
			Localization.Billing.InvoicesResources.SetActiveCulture(culture);
			Localization.General.LandingResources.SetActiveCulture(culture);
			Localization.Packages.PackagesPageResources.SetActiveCulture(culture);
			Localization.User.RegistrationAuthenticateResources.SetActiveCulture(culture);
			Localization.User.RegistrationStartResources.SetActiveCulture(culture);
			Localization.User.RegistrationUserDetailsResources.SetActiveCulture(culture);

			//Error Description
			ServiceErrorDescription.SetActiveCulture(culture);
		}
	}
}
