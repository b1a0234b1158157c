// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    /// <summary>
    /// The attached property that gives a view its view model: when AutowireViewModel becomes
    /// true, the view model registered for the view's type (or else the one found by name) is
    /// created through the application's container and set as the BindingContext.
    /// </summary>
    public static class ViewModelLocator
    {
        /// <summary>
        /// Attached property; true wires the view model to the view.
        /// </summary>
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null,
                propertyChanged: OnAutowireViewModelChanged);

        /// <summary>
        /// Reads the AutowireViewModel attached property.
        /// </summary>
        public static bool? GetAutowireViewModel(BindableObject bindable)
        {
            return (bool?)bindable.GetValue(AutowireViewModelProperty);
        }

        /// <summary>
        /// Sets the AutowireViewModel attached property.
        /// </summary>
        public static void SetAutowireViewModel(BindableObject bindable, bool? value)
        {
            bindable.SetValue(AutowireViewModelProperty, value);
        }

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is bool autowire && autowire)
            {
                ViewModelLocationProvider.AutowireViewModel(bindable);
            }
        }
    }

    /// <summary>
    /// Finds and creates the view model of a view: an explicit registration first, otherwise by
    /// name (Views.X becomes ViewModels.XViewModel in the view's assembly).
    /// </summary>
    internal static class ViewModelLocationProvider
    {
        private static readonly Dictionary<Type, Type> _registrations = new Dictionary<Type, Type>();
        private static readonly object _lock = new object();

        /// <summary>
        /// Creates a view model of the given type for the given view; set by the application.
        /// </summary>
        internal static Func<BindableObject, Type, object> ViewModelFactory { get; set; }

        /// <summary>
        /// Registers the view model type of a view type.
        /// </summary>
        internal static void Register(Type viewType, Type viewModelType)
        {
            lock (_lock)
            {
                _registrations[viewType] = viewModelType;
            }
        }

        /// <summary>
        /// Sets the view's BindingContext to a new view model, if one is found for it.
        /// </summary>
        internal static void AutowireViewModel(BindableObject view)
        {
            Type viewModelType = GetViewModelType(view.GetType());
            if (viewModelType == null)
            {
                return;
            }

            object viewModel = ViewModelFactory != null
                ? ViewModelFactory(view, viewModelType)
                : Activator.CreateInstance(viewModelType);
            view.BindingContext = viewModel;
        }

        private static Type GetViewModelType(Type viewType)
        {
            lock (_lock)
            {
                if (_registrations.TryGetValue(viewType, out Type registered))
                {
                    return registered;
                }
            }

            string viewName = viewType.FullName.Replace(".Views.", ".ViewModels.");
            string suffix = viewName.EndsWith("View", StringComparison.Ordinal) ? "Model" : "ViewModel";
            return viewType.Assembly.GetType(viewName + suffix);
        }
    }
}
