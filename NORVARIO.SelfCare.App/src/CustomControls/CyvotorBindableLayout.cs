/*
 * Builds a vertical stack of views from ItemsSource, making one child per item from a
 * DataTemplate, or a header followed by that group's items when grouping is on. Rendering happens
 * only in ItemsChanged, the ItemsSource change callback. It reads ItemTemplate,
 * GroupHeaderTemplate and IsGroupingEnabled at that moment, so set them before ItemsSource,
 * because changing them later does not re-render. RenderItem inflates a template, binds the item
 * and appends the view to Children.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORVARIO.SelfCare.App.Exceptions;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorBindableLayout : StackLayout
    {
        public static BindableProperty ItemTemplateProperty =
            BindableProperty.Create(
                "ItemTemplate",
                typeof(DataTemplate),
                typeof(CyvotorBindableLayout),
                default(DataTemplate));

        public static BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(
                "GroupHeaderTemplate",
                typeof(DataTemplate),
                typeof(CyvotorBindableLayout),
                default(DataTemplate));

        /// <summary>
        /// Defaults to an empty sequence, and each newly assigned value is passed to ItemsChanged.
        /// </summary>
        public static BindableProperty ItemsSourceProperty =
            BindableProperty.Create(
                "ItemsSource",
                typeof(IEnumerable),
                typeof(CyvotorBindableLayout),
                Enumerable.Empty<object>(),
                propertyChanged: ItemsChanged);

        public static BindableProperty IsGroupingEnabledProperty =
            BindableProperty.Create(
                "IsGroupingEnabled",
                typeof(bool),
                typeof(CyvotorBindableLayout),
                false);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public bool IsGroupingEnabled
        {
            get => (bool)GetValue(IsGroupingEnabledProperty);
            set => SetValue(IsGroupingEnabledProperty, value);
        }

        public static void ItemsChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null source returns before Children.Clear, so views rendered from the previous
            // source stay on screen.
            if (newvalue == null)
            {
                return;
            }

            var repeater = (CyvotorBindableLayout)bindable;
            repeater.Children.Clear();
            var itemTemplate = repeater.ItemTemplate;
            var enumerable = (IEnumerable)newvalue;
            var isGrouped = repeater.IsGroupingEnabled;
            var groupHeaderTemplate = repeater.GroupHeaderTemplate;

            // Cast<object> lets a non-generic IEnumerable be enumerated as objects, and each pass
            // rebuilds Children from scratch.
            var objects = enumerable.Cast<object>();

            foreach (object item in objects)
            {
                if (isGrouped)
                {
                    // The header is bound to the group object itself, and it is added even when
                    // the group's items cannot be enumerated below.
                    RenderItem(repeater, groupHeaderTemplate, item);
                    // Grouping
                    if (!(item is IEnumerable<object> groupedItems))
                    {
                        // This skips only this group; later groups are still rendered.
                        continue;
                    }

                    // For a source [[a,b],[c]] this yields header, a, b, header, c, which is five
                    // children in one flat stack.
                    foreach (object groupItem in groupedItems)
                    {
                        // Render
                        RenderItem(repeater, itemTemplate, groupItem);
                    }
                }
                else
                {
                    // Render
                    RenderItem(repeater, itemTemplate, item);
                }
            }
        }

        private static void RenderItem(CyvotorBindableLayout repeater, DataTemplate dataTemplate, object item)
        {
            // Needs a non-null template; with none set, this call fails before any view is added
            // for the item.
            var createContent = dataTemplate.CreateContent();
            if (!(createContent is View) && !(createContent is ViewCell))
            {
                // Views added before this point remain in Children when the exception propagates.
                throw new InvalidVisualObjectException(createContent.GetType(), nameof(RenderItem));
            }

            // A ViewCell is unwrapped so only its inner View becomes a child of the stack.
            var view = createContent is View ? createContent as View : ((ViewCell)createContent).View;
            view.BindingContext = item;
            repeater.Children.Add(view);
        }
    }
}
