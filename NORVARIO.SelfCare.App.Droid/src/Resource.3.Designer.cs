#pragma warning disable 1591

namespace NORVARIO.SelfCare.App.Droid {
	
	
	/// <summary>
	///  Wrapper class containing all the resource ids used in this project
	///  </summary>
	public partial class Resource {

		public partial class Color {
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
