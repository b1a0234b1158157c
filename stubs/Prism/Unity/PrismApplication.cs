// Stand-in for Prism.Unity.Forms (not served here): written from this project's callers.
using System;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Unity;
using Unity.Resolution;

namespace Prism.Unity
{
    /// <summary>
    /// The Prism application over a Unity container.
    /// </summary>
    public abstract class PrismApplication : PrismApplicationBase
    {
        /// <summary>
        /// Builds the Unity container and initializes the application.
        /// </summary>
        protected PrismApplication(IPlatformInitializer platformInitializer = null)
            : base(platformInitializer)
        {
        }

        /// <inheritdoc/>
        internal override IContainerExtension CreateContainerExtension()
        {
            return new UnityContainerExtension(new UnityContainer());
        }
    }

    /// <summary>
    /// Access to the Unity container behind the application's container.
    /// </summary>
    public static class PrismContainerExtensions
    {
        /// <summary>
        /// The Unity container itself.
        /// </summary>
        public static IUnityContainer GetContainer(this IContainerProvider containerProvider)
        {
            return ((UnityContainerExtension)containerProvider).Instance;
        }
    }

    /// <summary>
    /// Prism's registry and provider over a Unity container.
    /// </summary>
    internal sealed class UnityContainerExtension : IContainerExtension
    {
        internal UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        /// <summary>
        /// The Unity container.
        /// </summary>
        internal IUnityContainer Instance { get; }

        public IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom
        {
            Instance.RegisterType<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.RegisterType(from, to);
            return this;
        }

        public IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            Instance.RegisterSingleton<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry RegisterSingleton<T>()
        {
            Instance.RegisterSingleton<T>();
            return this;
        }

        public IContainerRegistry RegisterInstance<T>(T instance)
        {
            Instance.RegisterInstance<T>(instance);
            return this;
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        /// <summary>
        /// In this stub a page is only recorded in NavigationRegistry under its name (the view
        /// type's name when none is given), not registered in the Unity container, unlike Prism,
        /// which also registers the view in the container under that name.
        /// </summary>
        public void RegisterForNavigation<TView>(string name = null)
        {
            NavigationRegistry.Register(name ?? typeof(TView).Name, typeof(TView));
        }

        public void RegisterForNavigation<TView, TViewModel>(string name = null) where TViewModel : class
        {
            NavigationRegistry.Register(name ?? typeof(TView).Name, typeof(TView));
            ViewModelLocationProvider.Register(typeof(TView), typeof(TViewModel));
        }

        public object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }

        public T Resolve<T>()
        {
            return Instance.Resolve<T>();
        }

        public object ResolveViewModel(Type viewModelType, INavigationService navigationService)
        {
            return Instance.Resolve(viewModelType, new DependencyOverride(typeof(INavigationService), navigationService));
        }
    }
}
