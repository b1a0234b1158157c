// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;

namespace Prism.Ioc
{
    /// <summary>
    /// Registrations made while the application starts (RegisterTypes of the application and of
    /// the platform initializer).
    /// </summary>
    public interface IContainerRegistry
    {
        /// <summary>
        /// A new TTo for every resolve of TFrom.
        /// </summary>
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;

        /// <summary>
        /// A new instance of to for every resolve of from.
        /// </summary>
        IContainerRegistry Register(Type from, Type to);

        /// <summary>
        /// One shared TTo for every resolve of TFrom.
        /// </summary>
        IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        /// <summary>
        /// One shared T for every resolve of T.
        /// </summary>
        IContainerRegistry RegisterSingleton<T>();

        /// <summary>
        /// The given instance for every resolve of T.
        /// </summary>
        IContainerRegistry RegisterInstance<T>(T instance);

        /// <summary>
        /// The given instance for every resolve of type.
        /// </summary>
        IContainerRegistry RegisterInstance(Type type, object instance);

        /// <summary>
        /// Makes the page reachable by navigation under the name (default: the class name); its
        /// view model is found by name.
        /// </summary>
        void RegisterForNavigation<TView>(string name = null);

        /// <summary>
        /// Makes the page reachable by navigation under the name (default: the class name) with
        /// the given view model.
        /// </summary>
        void RegisterForNavigation<TView, TViewModel>(string name = null) where TViewModel : class;
    }

    /// <summary>
    /// Resolves registered services and creates types through the container.
    /// </summary>
    public interface IContainerProvider
    {
        /// <summary>
        /// An instance of the type.
        /// </summary>
        object Resolve(Type type);

        /// <summary>
        /// An instance of T.
        /// </summary>
        T Resolve<T>();
    }
}
