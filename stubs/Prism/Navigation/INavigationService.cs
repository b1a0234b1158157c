// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    /// <summary>
    /// Navigation from the page the service belongs to: a name or relative URI pushes pages, a
    /// '/'-rooted or absolute URI replaces the whole page stack.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Navigates to the page(s) the URI names.
        /// </summary>
        Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>
        /// Navigates to the page(s) the name names ("A", "A/B", "/A", "A?x=1").
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>
        /// Goes back to the previous page of the navigation stack, or closes the top modal page.
        /// </summary>
        Task<INavigationResult> GoBackAsync();
    }

    /// <summary>
    /// The outcome of a navigation.
    /// </summary>
    public interface INavigationResult
    {
        /// <summary>
        /// Whether the navigation happened.
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// Why it did not, if it did not.
        /// </summary>
        Exception Exception { get; }
    }

    /// <summary>
    /// The outcome of a navigation.
    /// </summary>
    internal sealed class NavigationResult : INavigationResult
    {
        /// <inheritdoc/>
        public bool Success { get; set; }

        /// <inheritdoc/>
        public Exception Exception { get; set; }
    }

    /// <summary>
    /// Told when its page is navigated to and away from.
    /// </summary>
    public interface INavigatedAware
    {
        /// <summary>
        /// The page was left for another one.
        /// </summary>
        void OnNavigatedFrom(INavigationParameters parameters);

        /// <summary>
        /// The page was shown by navigation.
        /// </summary>
        void OnNavigatedTo(INavigationParameters parameters);
    }

    /// <summary>
    /// Told when its page is navigated to and away from.
    /// </summary>
    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>
    /// Receives the navigation parameters once, before the page is shown.
    /// </summary>
    public interface IInitialize
    {
        /// <summary>
        /// Called with the navigation parameters before the page is shown.
        /// </summary>
        void Initialize(INavigationParameters parameters);
    }
}
