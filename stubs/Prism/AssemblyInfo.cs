// Stand-in for Prism.Forms (not served here): written from this project's callers.
using Xamarin.Forms;

// Pages name the view model locator through this XML namespace as well as through clr-namespace.
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
