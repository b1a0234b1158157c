#pragma warning disable 1591

namespace NORVARIO.SelfCare.App.Droid {
	
	
	public partial class Resource {
		
		public partial class Xml {
			// aapt resource value: 0x7f140000
			public const int image_share_filepaths = 2132017152;
			
			// aapt resource value: 0x7f140001
			public const int moja1_togglevpn_provider = 2132017153;
			
			// aapt resource value: 0x7f140002
			public const int moja1_vpntoggleusage_provider = 2132017154;
			
			// aapt resource value: 0x7f140003
			public const int moja1_vpnusage_provider = 2132017155;
			
			// aapt resource value: 0x7f140004
			public const int moja1_widget_provider = 2132017156;
			
			// aapt resource value: 0x7f140005
			public const int moja1_widget_quota_provider = 2132017157;
			
			// aapt resource value: 0x7f140006
			public const int moja1_widget_usage_provider = 2132017158;
			
			// aapt resource value: 0x7f140007
			public const int network_security_config = 2132017159;
			
			// aapt resource value: 0x7f140008
			public const int provider_paths = 2132017160;
			
			// aapt resource value: 0x7f140009
			public const int xamarin_essentials_fileprovider_file_paths = 2132017161;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
