/*
 * Models one selectable block of a parental-control schedule, split into six fixed four-hour time
 * slots. The constructor builds one ParentalControlSchedulingElement for each entry of Timeframes,
 * in order, and derives each element id from the block id. IsSelected raises PropertyChanged only
 * when its value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORVARIO.SelfCare.App.Annotations;

namespace NORVARIO.SelfCare.App.Domain.ParentalControl
{
    public class ParentalControlSchedulingBlock : INotifyPropertyChanged
    {
        /// <summary>
        /// Six labels that cover the whole day in four-hour steps; their order fixes the element
        /// indices.
        /// </summary>
        private static readonly string[] Timeframes = { "00:00 - 3:59", "4:00 - 7:59", "8:00 - 11:59", "12:00 - 15:59", "16:00 - 19:59", "20:00 - 23:59" };

        private bool _isSelected;

        public string BlockId { get; }
        public string BlockLabel { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
        public List<ParentalControlSchedulingElement> Elements { get; }

        public ParentalControlSchedulingBlock(string idPrefix, string label)
        {
            BlockId = idPrefix;
            BlockLabel = label;
            Elements = new List<ParentalControlSchedulingElement>();

            // Indices start at 1, so prefix "p" gives "p_1" for "00:00 - 3:59" through "p_6" for
            // "20:00 - 23:59".
            int index = 1;
            foreach (var item in Timeframes)
            {
                var element = new ParentalControlSchedulingElement()
                {
                    ElementId = $"{idPrefix}_{index}",
					ElementLabel = item
				};

                Elements.Add(element);
                index++;
            }
        }

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
    }
}
