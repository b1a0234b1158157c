#pragma warning disable 1591

namespace NORVARIO.SelfCare.App.Droid {
	public partial class Resource {
		
		public partial class Drawable {
			
			public const int CustomTrackHorizontal = 2131165184;
			
			public const int icon_a1_notification = 2131165185;
			
			public const int icon_vpn_toggle_active = 2131165186;
			
			public const int icon_vpn_toggle_inactive = 2131165187;
			
			public const int radio_button_background = 2131165188;
			
			public const int vpn_active = 2131165189;
			
			public const int vpn_default = 2131165190;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int appwidget_alert = 2131230720;
			
			public const int appwidget_content = 2131230721;
			
			public const int appwidget_error_data_alone_icon = 2131230722;
			
			public const int appwidget_error_data_icon = 2131230723;
			
			public const int appwidget_error_icon = 2131230724;
			
			public const int appwidget_layout_box = 2131230725;
			
			public const int appwidget_layout_circle = 2131230726;
			
			public const int appwidget_layout_dataCircle = 2131230727;
			
			public const int appwidget_msisdn = 2131230728;
			
			public const int appwidget_prepaid_layout_box = 2131230729;
			
			public const int appwidget_refresh = 2131230730;
			
			public const int appwidget_refreshing = 2131230731;
			
			public const int appwidget_refreshLayout = 2131230732;
			
			public const int appwidget_setup = 2131230733;
			
			public const int appwidget_time = 2131230734;
			
			public const int appwidget_usage_cost = 2131230735;
			
			public const int appwidget_usage_credit_value = 2131230736;
			
			public const int appwidget_usage_data_alone_unit = 2131230737;
			
			public const int appwidget_usage_data_alone_value = 2131230738;
			
			public const int appwidget_usage_data_unit = 2131230739;
			
			public const int appwidget_usage_data_value = 2131230740;
			
			public const int appwidget_usage_unit = 2131230741;
			
			public const int appwidget_usage_valid_until = 2131230742;
			
			public const int appwidget_usage_value = 2131230743;
			
			public const int btnIcon = 2131230744;
			
			public const int centrexUsage_imageView = 2131230745;
			
			public const int costs_textView = 2131230746;
			
			public const int error_textView = 2131230747;
			
			public const int imgUsage_Circle = 2131230748;
			
			public const int imgUsage_CircleData = 2131230749;
			
			public const int issue_textView = 2131230750;
			
			public const int lastUpdate_tv = 2131230751;
			
			public const int lblLogo = 2131230752;
			
			public const int lytAlert = 2131230753;
			
			public const int lytBtnWrapper = 2131230754;
			
			public const int lytContent = 2131230755;
			
			public const int lytLoading = 2131230756;
			
			public const int moja1_widget_quota_alert_layout = 2131230757;
			
			public const int moja1_widget_quota_alert_text = 2131230758;
			
			public const int moja1_widget_quota_bck = 2131230759;
			
			public const int moja1_widget_quota_date = 2131230760;
			
			public const int moja1_widget_quota_heading = 2131230761;
			
			public const int moja1_widget_quota_refresh = 2131230762;
			
			public const int moja1_widget_quota_refresh_box = 2131230763;
			
			public const int moja1_widget_quota_refresh_button = 2131230764;
			
			public const int moja1_widget_quota_usage_circle = 2131230765;
			
			public const int moja1_widget_quota_usage_data_all = 2131230766;
			
			public const int moja1_widget_quota_usage_data_all_inc = 2131230767;
			
			public const int moja1_widget_quota_usage_data_all_infinity = 2131230768;
			
			public const int moja1_widget_quota_usage_data_all_unit = 2131230769;
			
			public const int moja1_widget_quota_usage_data_enu = 2131230770;
			
			public const int moja1_widget_quota_usage_data_enu_inc = 2131230771;
			
			public const int moja1_widget_quota_usage_data_enu_infinity = 2131230772;
			
			public const int moja1_widget_quota_usage_data_enu_unit = 2131230773;
			
			public const int moja1_widget_quota_usage_layout = 2131230774;
			
			public const int moja1_widget_quota_usage_prepaid_circle = 2131230775;
			
			public const int moja1_widget_quota_usage_type = 2131230776;
			
			public const int moja1_widget_quota_user_services = 2131230777;
			
			public const int mojA1_wVpnUsageToggle = 2131230778;
			
			public const int MojA1Vpn_widget_btnVpnImage = 2131230779;
			
			public const int owAward_relative_layout = 2131230780;
			
			public const int owAwardsCount_textView = 2131230781;
			
			public const int ProgressBar = 2131230782;
			
			public const int refresh_relative_layout = 2131230783;
			
			public const int refreshImageButton = 2131230784;
			
			public const int retryButton = 2131230785;
			
			public const int retryImageView = 2131230786;
			
			public const int ring_2 = 2131230787;
			
			public const int service_textView = 2131230788;
			
			public const int smsUsage_imageView = 2131230789;
			
			public const int tvAlert = 2131230790;
			
			public const int tvErrorLabel = 2131230791;
			
			public const int tvMojA1Vpnds = 2131230792;
			
			public const int tvMojA1Vpnus = 2131230793;
			
			public const int txtAlert = 2131230794;
			
			public const int txtToggleVpn = 2131230795;
			
			public const int txtVpnStateActive = 2131230796;
			
			public const int txtVpnStateInactive = 2131230797;
			
			public const int usage_relativeLayout = 2131230798;
			
			public const int usageData_linearLayout = 2131230799;
			
			public const int vpnUnit_textView = 2131230800;
			
			public const int vpnUsage_imageView = 2131230801;
			
			public const int vpnUsage_textView = 2131230802;
			
			public const int widget_Toggle_btnConnect = 2131230803;
			
			public const int widget_Toggle_btnDisconnect = 2131230804;
			
			public const int widget_Toggle_btnRefresh = 2131230805;
			
			public const int widget_Toggle_btnToggle = 2131230806;
			
			public const int widget_Toggle_loadingToggle = 2131230807;
			
			public const int widget_Toggle_loadingUsage = 2131230808;
			
			public const int widget_Toggle_refreshArea = 2131230809;
			
			public const int widget_Toggle_ringLayout = 2131230810;
			
			public const int widget_Toggle_tvInfo = 2131230811;
			
			public const int widget_Toggle_tvVpnTunnelState = 2131230812;
			
			public const int widget_Toggle_unitLayout = 2131230813;
			
			public const int widget_Toggle_usageLayout = 2131230814;
			
			public const int widgetContainer = 2131230815;
			
			public const int widgetProgress_relative_layout = 2131230816;
			
			public const int wrapper_relativeLayout = 2131230817;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			public const int moja1_widget = 2131427328;
			
			public const int moja1_widget_quota = 2131427329;
			
			public const int moja1_widget_usage = 2131427330;
			
			public const int moja1_widget_vpnUsage = 2131427331;
			
			public const int ToggleVpnWidgetProvider = 2131427332;
			
			public const int VpnUsageWidgetWithToggleVPN = 2131427333;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			public const int gen_october_costs = 2131689472;
			
			public const int widget_quota_balance_text = 2131689473;
			
			public const int widget_quota_data_text = 2131689474;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
