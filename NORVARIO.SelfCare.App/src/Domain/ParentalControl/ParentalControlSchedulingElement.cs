/*
 * One checkable time slot of a scheduling block. Setting Checked to a new value stores it and then
 * raises CheckedChanged with that value; assigning the current value raises nothing. Code that
 * follows Checked has to subscribe to CheckedChanged, because the setter does not call
 * OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORVARIO.SelfCare.App.Annotations;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;

namespace NORVARIO.SelfCare.App.Domain.ParentalControl
{
	public class ParentalControlSchedulingElement : INotifyPropertyChanged
	{
        
		private bool _checked;

		public string ElementId { get; set; }
		public string ElementLabel { get; set; }

		public bool Checked
		{
			get => _checked;
			set
			{
				if (Checked != value)
				{
					_checked = value;
					CheckedChanged.Invoke(this, value);
				}
			}
		}

		public event EventHandler<EventArgs<bool>> CheckedChanged;
		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
