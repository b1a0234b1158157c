using Xamarin.Forms.Xaml;

// Every page's XAML is compiled at build time (XamlC), so a reference in it that names nothing
// fails the build rather than the page at run time.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
