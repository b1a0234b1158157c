/*
 * Fluent helpers for building Xamarin.Forms views in code. GetValue is typed, and the Bind
 * overloads set a binding and return the same object for chaining. The gesture helpers add a tap
 * recognizer only when the object is of the expected view type.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Extensions
{
    public static class BindableObjectExtensions
    {
        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            // The cast throws InvalidCastException if the stored value is not a T, and unboxing
            // null into a value-type T throws NullReferenceException.
            return (T) bindableObject.GetValue(property);
        }

        /// <summary>
        /// Returns the same object, so the call can be chained in builder style.
        /// </summary>
        public static T Bind<T>(this T bindableObject, BindableProperty bindableProperty, Binding binding) where T : BindableObject
        {
            bindableObject.SetBinding(bindableProperty, binding);
            return bindableObject;
        }

        /// <summary>
        /// Binds the property to the path on the binding context (or on source) and returns the
        /// same object, for builder-style chains.
        /// </summary>
        public static T Bind<T>(this T bindableObject, BindableProperty bindableProperty, string path,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, object source = null) where T : BindableObject
        {
            bindableObject.SetBinding(bindableProperty, new Binding(path, mode, converter, source: source));
            return bindableObject;
        }

        public static Label AddLabelGestureRecognizer(this BindableObject bindableObject, TapGestureRecognizer recognizer)
        {
            // When the object is not a Label, the recognizer is not added and null is returned, so
            // any chained call after it needs a null check.
            var label = bindableObject as Label;
            if (bindableObject is Label _label)
                _label.GestureRecognizers.Add(recognizer);
            return label;
        }

        public static StackLayout AddStackLayoutGestureRecognizer(this BindableObject bindableObject, TapGestureRecognizer recognizer)
        {
            // Input that is not a StackLayout returns null without adding the recognizer.
            var stackLayout = bindableObject as StackLayout;
            if (bindableObject is StackLayout _stackLayout)
                _stackLayout.GestureRecognizers.Add(recognizer);
            return stackLayout;
        }

        public static Span AddSpanGestureRecognizer(this BindableObject bindableObject, TapGestureRecognizer recognizer)
        {
            // Input that is not a Span returns null without adding the recognizer.
            var span = bindableObject as Span;
            if (bindableObject is Span _span)
                _span.GestureRecognizers.Add(recognizer);
            return span;
        }
    }
}
