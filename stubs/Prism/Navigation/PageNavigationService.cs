// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    /// <summary>
    /// The page types reachable by navigation, by name.
    /// </summary>
    internal static class NavigationRegistry
    {
        private static readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();

        /// <summary>
        /// Registers the page type under the name.
        /// </summary>
        internal static void Register(string name, Type pageType)
        {
            lock (_pages)
            {
                _pages[name] = pageType;
            }
        }

        /// <summary>
        /// The page type registered under the name.
        /// </summary>
        internal static Type GetPageType(string name)
        {
            lock (_pages)
            {
                if (_pages.TryGetValue(name, out Type pageType))
                {
                    return pageType;
                }
            }

            throw new KeyNotFoundException($"No page is registered for navigation as '{name}'.");
        }
    }

    /// <summary>
    /// Navigation from one page (or, without a page, from the application's main page).
    /// </summary>
    internal sealed class PageNavigationService : INavigationService
    {
        private readonly IContainerProvider _container;

        /// <summary>
        /// Created by the container for the page it serves.
        /// </summary>
        public PageNavigationService(IContainerProvider container)
        {
            _container = container;
        }

        /// <summary>
        /// The page navigation starts from; null means the application's main page.
        /// </summary>
        internal Page Page { get; set; }

        /// <inheritdoc/>
        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            string path = uri.IsAbsoluteUri ? uri.PathAndQuery : uri.OriginalString;
            return NavigateInternal(path, uri.IsAbsoluteUri || path.StartsWith("/", StringComparison.Ordinal), parameters, useModalNavigation, animated);
        }

        /// <inheritdoc/>
        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return NavigateInternal(name, name.StartsWith("/", StringComparison.Ordinal), parameters, useModalNavigation, animated);
        }

        /// <inheritdoc/>
        public async Task<INavigationResult> GoBackAsync()
        {
            try
            {
                Page page = Page ?? GetDisplayedPage(Application.Current.MainPage);
                // Going back passes empty parameters here, while Prism.Forms adds the navigation
                // mode Back to them.
                NavigationParameters parameters = new NavigationParameters();
                NavigationPage navigationPage = page as NavigationPage ?? page?.Parent as NavigationPage;
                // Pages and view models are not asked whether they may be left before the pop,
                // unlike Prism.Forms, which checks IConfirmNavigation first.
                if (navigationPage != null && navigationPage.Navigation.NavigationStack.Count > 1)
                {
                    Page popped = navigationPage.CurrentPage;
                    await navigationPage.PopAsync();
                    InvokeOnNavigatedFrom(popped, parameters);
                    InvokeOnNavigatedTo(navigationPage.CurrentPage, parameters);
                    return new NavigationResult { Success = true };
                }

                INavigation rootNavigation = Application.Current.MainPage.Navigation;
                if (rootNavigation.ModalStack.Count > 0)
                {
                    Page popped = GetDisplayedPage(Application.Current.MainPage);
                    await rootNavigation.PopModalAsync();
                    InvokeOnNavigatedFrom(popped, parameters);
                    InvokeOnNavigatedTo(GetDisplayedPage(Application.Current.MainPage), parameters);
                    return new NavigationResult { Success = true };
                }

                return new NavigationResult { Success = false, Exception = new InvalidOperationException("There is no page to go back to.") };
            }
            catch (Exception ex)
            {
                return Failed("back", ex);
            }
        }

        /// <summary>
        /// The page the user sees: the top modal page, then down through navigation, flyout and
        /// tabbed pages to the page shown inside them.
        /// </summary>
        internal static Page GetDisplayedPage(Page root)
        {
            if (root == null)
            {
                return null;
            }

            Page page = root.Navigation.ModalStack.LastOrDefault() ?? root;
            while (true)
            {
                switch (page)
                {
                    case NavigationPage navigationPage when navigationPage.CurrentPage != null:
                        page = navigationPage.CurrentPage;
                        break;
                    case FlyoutPage flyoutPage when flyoutPage.Detail != null:
                        page = flyoutPage.Detail;
                        break;
                    case TabbedPage tabbedPage when tabbedPage.CurrentPage != null:
                        page = tabbedPage.CurrentPage;
                        break;
                    default:
                        return page;
                }
            }
        }

        private async Task<INavigationResult> NavigateInternal(string path, bool isAbsolute, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            try
            {
                string[] segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
                if (segments.Length == 0)
                {
                    throw new ArgumentException($"'{path}' names no page.");
                }

                Page current = Page ?? Application.Current.MainPage;
                int next = 0;
                if (isAbsolute || current == null)
                {
                    // The replaced pages only get OnNavigatedFrom here, while Prism.Forms also
                    // calls Destroy on the pages and view models it removes when it resets the
                    // stack.
                    Page previous = GetDisplayedPage(Application.Current.MainPage);
                    INavigationParameters rootParameters = GetSegmentParameters(segments[0], parameters);
                    Page root = CreatePage(segments[0], rootParameters);
                    // A new main page takes the place of the whole stack, modal pages included: they go unseen, the old
                    // main page does not come to the front again.
                    Application.Current.MainPage = root;
                    while (root.Navigation.ModalStack.Count > 0)
                    {
                        await root.Navigation.PopModalAsync(false);
                    }

                    InvokeOnNavigatedFrom(previous, rootParameters);
                    InvokeOnNavigatedTo(root, rootParameters);
                    current = root;
                    next = 1;
                    animated = false;
                }

                for (; next < segments.Length; next++)
                {
                    INavigationParameters segmentParameters = GetSegmentParameters(segments[next], parameters);
                    Page nextPage = CreatePage(segments[next], segmentParameters);
                    // Pushes happen without asking the current page whether it may be left, while
                    // Prism.Forms checks IConfirmNavigation before each push.
                    await Push(current, nextPage, useModalNavigation, animated);
                    InvokeOnNavigatedFrom(current, segmentParameters);
                    InvokeOnNavigatedTo(nextPage, segmentParameters);
                    current = nextPage;
                }

                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return Failed(path, ex);
            }
        }

        private static INavigationResult Failed(string target, Exception ex)
        {
            // Unlike Prism.Forms, this stub writes each failed navigation to standard error; as in
            // Prism.Forms, the exception goes back in the result instead of being thrown.
            Console.Error.WriteLine($"[navigation] {target} failed: {ex.GetType().Name}: {ex.Message}");
            return new NavigationResult { Success = false, Exception = ex };
        }

        private static INavigationParameters GetSegmentParameters(string segment, INavigationParameters parameters)
        {
            int query = segment.IndexOf('?');
            NavigationParameters segmentParameters = new NavigationParameters(query < 0 ? null : segment.Substring(query));
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> entry in parameters)
                {
                    segmentParameters.Add(entry.Key, entry.Value);
                }
            }

            return segmentParameters;
        }

        private Page CreatePage(string segment, INavigationParameters parameters)
        {
            int query = segment.IndexOf('?');
            string name = Uri.UnescapeDataString(query < 0 ? segment : segment.Substring(0, query));
            Page page = (Page)_container.Resolve(NavigationRegistry.GetPageType(name));
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
            {
                ViewModelLocator.SetAutowireViewModel(page, true);
            }

            InvokeOnPageAndViewModel<IInitialize>(page, aware => aware.Initialize(parameters));
            return page;
        }

        private static async Task Push(Page current, Page nextPage, bool? useModalNavigation, bool animated)
        {
            bool modal = useModalNavigation ?? !(current is NavigationPage || current is FlyoutPage || current.Parent is NavigationPage);
            if (modal)
            {
                await current.Navigation.PushModalAsync(nextPage, animated);
            }
            else if (current is NavigationPage navigationPage)
            {
                await navigationPage.PushAsync(nextPage, animated);
            }
            else if (current is FlyoutPage flyoutPage)
            {
                flyoutPage.Detail = nextPage;
                flyoutPage.IsPresented = false;
            }
            else
            {
                await current.Navigation.PushAsync(nextPage, animated);
            }
        }

        private static void InvokeOnNavigatedFrom(Page page, INavigationParameters parameters)
        {
            InvokeOnPageAndViewModel<INavigatedAware>(page, aware => aware.OnNavigatedFrom(parameters));
        }

        private static void InvokeOnNavigatedTo(Page page, INavigationParameters parameters)
        {
            InvokeOnPageAndViewModel<INavigatedAware>(page, aware => aware.OnNavigatedTo(parameters));
        }

        private static void InvokeOnPageAndViewModel<T>(Page page, Action<T> action) where T : class
        {
            if (page == null)
            {
                return;
            }

            if (page is T pageAware)
            {
                action(pageAware);
            }

            if (page.BindingContext is T viewModelAware && !ReferenceEquals(page.BindingContext, page))
            {
                action(viewModelAware);
            }
        }
    }
}
