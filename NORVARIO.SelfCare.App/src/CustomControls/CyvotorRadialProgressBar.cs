using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// Usage against a limit: a bar filled CurrentValue / MaxValue, the spent and available texts
    /// (or an icon instead of the available text), and an optional disclaimer whose tap runs the
    /// view model command named by DisclaimerCommand.
    /// </summary>
    public class CyvotorRadialProgressBar : ContentView
    {
        private readonly ProgressBar _bar = new ProgressBar();
        private readonly Label _currentLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
        private readonly Label _maxLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
        private readonly Label _maxIcon = new Label { HorizontalOptions = LayoutOptions.Center, IsVisible = false };
        private readonly Label _disclaimerLabel = new Label { HorizontalTextAlignment = TextAlignment.Center, IsVisible = false };
        private double _currentValue;
        private double _maxValue = 1;
        private string _disclaimerCommand;

        /// <summary>
        /// Builds the bar and its texts.
        /// </summary>
        public CyvotorRadialProgressBar()
        {
            Content = new StackLayout
            {
                Spacing = 2,
                Children = { _currentLabel, _bar, _maxLabel, _maxIcon, _disclaimerLabel }
            };
        }

        /// <summary>
        /// The colour scheme of the bar.
        /// </summary>
        public BarType BarType { get; set; }

        /// <summary>
        /// When true the bar starts empty and fills to its value when the page animates it in.
        /// </summary>
        public bool PrepareForAnimation { get; set; }

        /// <summary>
        /// The amount used.
        /// </summary>
        public double CurrentValue
        {
            get => _currentValue;
            set
            {
                _currentValue = value;
                UpdateBar();
            }
        }

        /// <summary>
        /// The limit; 1 until set.
        /// </summary>
        public double MaxValue
        {
            get => _maxValue;
            set
            {
                _maxValue = value;
                UpdateBar();
            }
        }

        /// <summary>
        /// The amount used, as shown.
        /// </summary>
        public string CurrentValueText
        {
            get => _currentLabel.Text;
            set => _currentLabel.Text = value;
        }

        /// <summary>
        /// The limit, as shown.
        /// </summary>
        public string MaxValueText
        {
            get => _maxLabel.Text;
            set => _maxLabel.Text = value;
        }

        /// <summary>
        /// Key of the application style of an icon shown instead of the limit (e.g. unlimited).
        /// </summary>
        public string MaxValueIcon
        {
            get => _maxIcon.ClassId;
            set
            {
                _maxIcon.ClassId = value;
                _maxIcon.IsVisible = !string.IsNullOrEmpty(value);
                if (_maxIcon.IsVisible && Application.Current != null
                    && Application.Current.Resources.TryGetValue(value, out object style) && style is Style iconStyle)
                {
                    _maxIcon.Style = iconStyle;
                }
            }
        }

        /// <summary>
        /// Width of the limit icon.
        /// </summary>
        public double MaxValueIconWidth
        {
            get => _maxIcon.WidthRequest;
            set => _maxIcon.WidthRequest = value;
        }

        /// <summary>
        /// Height of the limit icon.
        /// </summary>
        public double MaxValueIconHeight
        {
            get => _maxIcon.HeightRequest;
            set => _maxIcon.HeightRequest = value;
        }

        /// <summary>
        /// A note under the bar; hidden when empty.
        /// </summary>
        public string Disclaimer
        {
            get => _disclaimerLabel.Text;
            set
            {
                _disclaimerLabel.Text = value;
                _disclaimerLabel.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Name of the view model command a tap on the disclaimer runs.
        /// </summary>
        public string DisclaimerCommand
        {
            get => _disclaimerCommand;
            set
            {
                _disclaimerCommand = value;
                _disclaimerLabel.GestureRecognizers.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    var tap = new TapGestureRecognizer();
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, value);
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(Label.Text), source: _disclaimerLabel));
                    _disclaimerLabel.GestureRecognizers.Add(tap);
                }
            }
        }

        /// <summary>
        /// Shows the bar filled to its value; the page calls it when it brings the bar in.
        /// </summary>
        public void Animate()
        {
            UpdateBar();
        }

        private void UpdateBar()
        {
            _bar.Progress = _maxValue <= 0 ? 1 : Math.Max(0, Math.Min(1, _currentValue / _maxValue));
        }
    }
}
