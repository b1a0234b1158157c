/*
 * Shows and hides a panel by animating its HeightRequest and Opacity whenever IsExpanded changes.
 * PanelHeight holds the largest measured height plus a margin; it is reset to EmptyHeight when the
 * binding context changes and grows in OnSizeAllocated. If the panel is expanded while it grows,
 * the IsExpanded notification is raised again so the animation replays to the new height. Nearest
 * ListView, ScrollView and Grid ancestors are cached when the parent is set and looked up again on
 * demand, so that after expanding, the panel can be scrolled into view.
 */
using NORVARIO.SelfCare.App.Helpers;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorExpandablePanel : StackLayout
    {
        /// <summary>
        /// Height that PanelHeight is reset to; the default of -1 means "not measured", so
        /// expansion waits for a real size.
        /// </summary>
        public static BindableProperty EmptyHeightProperty =
            BindableProperty.Create(propertyName: nameof(EmptyHeight), returnType: typeof(int),
                declaringType: typeof(CyvotorExpandablePanel), defaultValue: -1, defaultBindingMode: BindingMode.OneWay);

        public int EmptyHeight
        {
            get => (int)GetValue(EmptyHeightProperty);
            set => SetValue(EmptyHeightProperty, value);
        }

        public static BindableProperty ItemHeightProperty =
            BindableProperty.Create(propertyName: nameof(ItemHeight), returnType: typeof(int),
                declaringType: typeof(CyvotorExpandablePanel), defaultValue: -1, defaultBindingMode: BindingMode.OneWay);

        public int ItemHeight
        {
            get => (int)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public static BindableProperty CountAfterProperty =
            BindableProperty.Create(propertyName: nameof(CountAfter), returnType: typeof(int),
                declaringType: typeof(CyvotorExpandablePanel), defaultValue: 0, defaultBindingMode: BindingMode.OneWay);

        public int CountAfter
        {
            get => (int)GetValue(CountAfterProperty);
            set => SetValue(CountAfterProperty, value);
        }

        public static BindableProperty IsExpandedProperty =
            BindableProperty.Create(propertyName: nameof(IsExpanded), returnType: typeof(bool),
                declaringType: typeof(CyvotorExpandablePanel), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public static BindableProperty UsesScrollViewProperty =
            BindableProperty.Create(propertyName: nameof(UsesScrollView), returnType: typeof(bool),
                declaringType: typeof(CyvotorExpandablePanel), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        public bool UsesScrollView
        {
            get => (bool)GetValue(UsesScrollViewProperty);
            set => SetValue(UsesScrollViewProperty, value);
        }

        /// <summary>
        /// Ancestor caches filled in OnParentSet and re-resolved in OnPropertyChanged if they are
        /// still null.
        /// </summary>
        private ListView _parentList;
        private ScrollView _parentScrollView;
        private Grid _parentCell;
        /// <summary>
        /// Target height for the expand animation; it only grows between resets, and any value of 0
        /// or below blocks the animation.
        /// </summary>
        public double PanelHeight;
        
        public CyvotorExpandablePanel()
        {
            // No bindings are applied yet at construction, so this normally stores the -1 default.
            PanelHeight = EmptyHeight;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Clears the measured height when the context changes, so a reused cell measures again
            // for its new content.
            PanelHeight = EmptyHeight;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Only a larger height is recorded. For example, starting from -1 an allocation of 200
            // gives 210, and a later 205 is ignored because it is not above 210.
            if (height > PanelHeight)
            {
                PanelHeight = height + 10;

                if (IsExpanded)
                {
                    // Re-raises IsExpanded so that the expand animation runs again to the newly
                    // measured height.
                    OnPropertyChanged(IsExpandedProperty.PropertyName);
                }
            }
        }
        
        protected override void OnParentSet()
        {
            base.OnParentSet();

            // These lookups start from the parent, so the panel never finds itself, and each may
            // return null if no such ancestor exists yet.
            _parentList = FindParent<ListView>(this);
            _parentScrollView = FindParent<ScrollView>(this);
            _parentCell = FindParent<Grid>(this);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Every other property change falls straight through after the base call.
            if (propertyName == null || propertyName != IsExpandedProperty.PropertyName)
            {
                return;
            }

            // The parent chain may not have been complete when OnParentSet ran, so missing
            // ancestors are looked up again here.
            if (_parentCell == null)
            {
                _parentCell = FindParent<Grid>(this);
            }
            // Only the container that matches UsesScrollView is looked up again here, although
            // OnParentSet fills both.
            if (_parentList == null && !UsesScrollView)
            {
                _parentList = FindParent<ListView>(this);
            }
            if (_parentScrollView == null && UsesScrollView)
            {
                _parentScrollView = FindParent<ScrollView>(this);
            }

            if (IsExpanded && PanelHeight > 0)
            {
                IsVisible = true;

                // Grows the height from 0 to PanelHeight and raises the opacity by 0.1 on each
                // callback until it reaches 1.
                var animation = new CyvotorAnimation(d =>
                    {
                        HeightRequest = d;

                        if (Opacity < 1)
                        {
                            Opacity += 0.1;
                        }
                    },
                    0,
                    PanelHeight);

                animation.Commit(this, "SlideDown", 16, 150, finished: (d, b) =>
                {
                    // The stepped increments may not land exactly on 1, so the opacity is pinned
                    // here.
                    Opacity = 1;
                    _parentList?.ScrollTo(_parentList.SelectedItem, ScrollToPosition.MakeVisible, true);
                    if (_parentScrollView != null && _parentCell != null)
                    {
                        // This is how far the scroll view must scroll to show the panel's bottom
                        // edge. For example, a cell at Y 400 with PanelHeight 210 in a 500-high
                        // viewport gives 110, so it scrolls only if ScrollY is below 110.
                        var diff = _parentCell.Y + PanelHeight - _parentScrollView.Height;
                        if (_parentScrollView.ScrollY < diff)
                        {
                            _parentScrollView?.ScrollToAsync(_parentScrollView.ScrollX, diff, true);
                        }
                    }
                });

                return;
            }
            
            // This branch runs when the panel is expanded before it has a measured height: it only
            // becomes visible, and OnSizeAllocated later re-raises the change to animate it.
            if (IsExpanded && !IsVisible)
            {
                IsVisible = true;
                return;
            }

            // A panel that has never been laid out (Height 0) is not animated on collapse.
            if (!IsExpanded && Height > 0)
            {
                // Shrinks the panel from its current height to 0, fading by 0.05 per callback;
                // IsVisible stays true, so the panel is hidden only by its zero height and
                // opacity.
                var animation = new CyvotorAnimation(d =>
                    {
                        HeightRequest = d;

                        if (Opacity > 0.05)
                        {
                            Opacity -= 0.05;
                        }
                    },
                    Height,
                    0);

                animation.Commit(this, "SlideUp", 16, 150, finished: (d, b) =>
                {
                    Opacity = 0;
                });
            }
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first ancestor of type T, or null when it
        /// reaches the root without finding one.
        /// </summary>
        private static T FindParent<T>(Element child) where T : Element {
            
            while (child != null)
            {
                var parent = child.Parent;

                if (parent == null) return null;

                if (parent is T result) return result; 
                
                child = parent;
            }

            return null;
        }
    }
}
