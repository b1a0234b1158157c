// Stand-in for CarouselView.FormsPlugin (not served here): written from this project's callers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// A carousel of pages made from ItemsSource with ItemTemplate. The stand-in shows the page at
    /// Position as its content and raises PositionSelected when Position changes and when items are set.
    /// </summary>
    public class CarouselViewControl : ContentView
    {
        /// <summary>
        /// The items, one page each.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnItemsSourceChanged(oldValue, newValue));

        /// <summary>
        /// The template of a page.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).ShowCurrentItem());

        /// <summary>
        /// The index of the page shown.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnPositionChanged((int)newValue));

        /// <summary>
        /// Raised when another page is selected.
        /// </summary>
        public event EventHandler<PositionSelectedEventArgs> PositionSelected;

        /// <summary>
        /// The items, one page each.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The template of a page.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// The index of the page shown.
        /// </summary>
        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        private void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnItemsChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnItemsChanged;
            }

            ShowCurrentItem();
            if (newValue != null)
            {
                PositionSelected?.Invoke(this, new PositionSelectedEventArgs { NewValue = Position });
            }
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowCurrentItem();
        }

        private void OnPositionChanged(int position)
        {
            ShowCurrentItem();
            PositionSelected?.Invoke(this, new PositionSelectedEventArgs { NewValue = position });
        }

        private void ShowCurrentItem()
        {
            object item = ItemsSource?.Cast<object>().ElementAtOrDefault(Position);
            if (item == null || ItemTemplate == null)
            {
                Content = null;
                return;
            }

            DataTemplate template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            object content = template.CreateContent();
            View view = content as View ?? (content as ViewCell)?.View;
            if (view != null)
            {
                view.BindingContext = item;
            }

            Content = view;
        }
    }

    /// <summary>
    /// The page a carousel moved to.
    /// </summary>
    public class PositionSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The new position.
        /// </summary>
        public int NewValue { get; set; }
    }
}
