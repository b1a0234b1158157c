// Stand-in for Prism.Forms (not served here): written from this project's callers.
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>
    /// Registrations the platform head adds to the application's container.
    /// </summary>
    public interface IPlatformInitializer
    {
        /// <summary>
        /// Registers the platform's services.
        /// </summary>
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    /// <summary>
    /// The Xamarin.Forms application with a container: on construction it builds the container,
    /// registers Prism's own services, then the platform's and the application's, wires view
    /// models to views, and calls OnInitialized.
    /// </summary>
    public abstract class PrismApplicationBase : Application
    {
        private readonly IPlatformInitializer _platformInitializer;

        /// <summary>
        /// Builds the container and initializes the application.
        /// </summary>
        protected PrismApplicationBase(IPlatformInitializer platformInitializer = null)
        {
            _platformInitializer = platformInitializer;
            InitializeInternal();
        }

        /// <summary>
        /// The running application (Xamarin.Forms' Application.Current).
        /// </summary>
        public new static Application Current => Application.Current;

        /// <summary>
        /// The application's container.
        /// </summary>
        public IContainerProvider Container { get; private set; }

        /// <summary>
        /// The navigation service of the application itself: navigating from it starts at the
        /// main page (or sets the main page when there is none).
        /// </summary>
        protected INavigationService NavigationService { get; set; }

        /// <summary>
        /// Creates the container the application uses.
        /// </summary>
        internal abstract IContainerExtension CreateContainerExtension();

        /// <summary>
        /// Registers the application's pages and services.
        /// </summary>
        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        /// <summary>
        /// Called once everything is registered; the application sets its resources and starts
        /// here.
        /// </summary>
        protected abstract void OnInitialized();

        private void InitializeInternal()
        {
            IContainerExtension container = CreateContainerExtension();
            Container = container;
            ViewModelLocationProvider.ViewModelFactory = (view, viewModelType) =>
                container.ResolveViewModel(viewModelType, new PageNavigationService(container) { Page = view as Page });

            container.RegisterInstance(typeof(IContainerProvider), container);
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IPageDialogService, PageDialogService>();
            container.Register<INavigationService, PageNavigationService>();

            _platformInitializer?.RegisterTypes(container);
            RegisterTypes(container);

            NavigationService = new PageNavigationService(container);
            OnInitialized();
        }
    }

    /// <summary>
    /// The container as the application base uses it: registry, provider, and view model
    /// creation with the view's own navigation service.
    /// </summary>
    internal interface IContainerExtension : IContainerRegistry, IContainerProvider
    {
        /// <summary>
        /// Creates the view model, giving it the navigation service of its view.
        /// </summary>
        object ResolveViewModel(System.Type viewModelType, INavigationService navigationService);
    }
}
