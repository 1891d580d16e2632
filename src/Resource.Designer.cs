#pragma warning disable 1591

namespace CalraNia {
	
	
	/// <summary>
	///  Defines resources for the entire application
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			global::SlidingMenuSharp.Resource.Attribute.behindOffset = global::CalraNia.Resource.Attribute.behindOffset;
			global::SlidingMenuSharp.Resource.Attribute.behindScrollScale = global::CalraNia.Resource.Attribute.behindScrollScale;
			global::SlidingMenuSharp.Resource.Attribute.behindWidth = global::CalraNia.Resource.Attribute.behindWidth;
			global::SlidingMenuSharp.Resource.Attribute.fadeDegree = global::CalraNia.Resource.Attribute.fadeDegree;
			global::SlidingMenuSharp.Resource.Attribute.fadeEnabled = global::CalraNia.Resource.Attribute.fadeEnabled;
			global::SlidingMenuSharp.Resource.Attribute.mode = global::CalraNia.Resource.Attribute.mode;
			global::SlidingMenuSharp.Resource.Attribute.selectorDrawable = global::CalraNia.Resource.Attribute.selectorDrawable;
			global::SlidingMenuSharp.Resource.Attribute.selectorEnabled = global::CalraNia.Resource.Attribute.selectorEnabled;
			global::SlidingMenuSharp.Resource.Attribute.shadowDrawable = global::CalraNia.Resource.Attribute.shadowDrawable;
			global::SlidingMenuSharp.Resource.Attribute.shadowWidth = global::CalraNia.Resource.Attribute.shadowWidth;
			global::SlidingMenuSharp.Resource.Attribute.touchModeAbove = global::CalraNia.Resource.Attribute.touchModeAbove;
			global::SlidingMenuSharp.Resource.Attribute.touchModeBehind = global::CalraNia.Resource.Attribute.touchModeBehind;
			global::SlidingMenuSharp.Resource.Attribute.viewAbove = global::CalraNia.Resource.Attribute.viewAbove;
			global::SlidingMenuSharp.Resource.Attribute.viewBehind = global::CalraNia.Resource.Attribute.viewBehind;
			global::SlidingMenuSharp.Resource.Id.fullscreen = global::CalraNia.Resource.Id.fullscreen;
			global::SlidingMenuSharp.Resource.Id.left = global::CalraNia.Resource.Id.left;
			global::SlidingMenuSharp.Resource.Id.margin = global::CalraNia.Resource.Id.margin;
			global::SlidingMenuSharp.Resource.Id.right = global::CalraNia.Resource.Id.right;
			global::SlidingMenuSharp.Resource.Id.selected_view = global::CalraNia.Resource.Id.selected_view;
			global::SlidingMenuSharp.Resource.Id.slidingmenumain = global::CalraNia.Resource.Id.slidingmenumain;
			global::SlidingMenuSharp.Resource.Layout.slidingmenumain = global::CalraNia.Resource.Layout.slidingmenumain;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu = global::CalraNia.Resource.Styleable.SlidingMenu;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_behindOffset = global::CalraNia.Resource.Styleable.SlidingMenu_behindOffset;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_behindScrollScale = global::CalraNia.Resource.Styleable.SlidingMenu_behindScrollScale;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_behindWidth = global::CalraNia.Resource.Styleable.SlidingMenu_behindWidth;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_fadeDegree = global::CalraNia.Resource.Styleable.SlidingMenu_fadeDegree;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_fadeEnabled = global::CalraNia.Resource.Styleable.SlidingMenu_fadeEnabled;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_mode = global::CalraNia.Resource.Styleable.SlidingMenu_mode;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_selectorDrawable = global::CalraNia.Resource.Styleable.SlidingMenu_selectorDrawable;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_selectorEnabled = global::CalraNia.Resource.Styleable.SlidingMenu_selectorEnabled;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_shadowDrawable = global::CalraNia.Resource.Styleable.SlidingMenu_shadowDrawable;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_shadowWidth = global::CalraNia.Resource.Styleable.SlidingMenu_shadowWidth;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_touchModeAbove = global::CalraNia.Resource.Styleable.SlidingMenu_touchModeAbove;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_touchModeBehind = global::CalraNia.Resource.Styleable.SlidingMenu_touchModeBehind;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_viewAbove = global::CalraNia.Resource.Styleable.SlidingMenu_viewAbove;
			global::SlidingMenuSharp.Resource.Styleable.SlidingMenu_viewBehind = global::CalraNia.Resource.Styleable.SlidingMenu_viewBehind;
		}
		
		public class Animation {
			
			// aapt resource value: 0x7f040000
			public const int slide_bottom = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int slide_up = 2130968577;
			
			static Animation() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public class Array {
			
			// aapt resource value: 0x7f0e0000
			public const int ArabicFontTypes = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int FontSizes = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int LocationTypes = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int PopUpList = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int ArabicFonts = 2131623940;
			
			// aapt resource value: 0x7f0e0005
			public const int location_how = 2131623941;
			
			static Array() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010000
			public const int adSize = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int adSizes = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int adUnitId = 2130771970;
			
			// aapt resource value: 0x7f01000f
			public const int behindOffset = 2130771983;
			
			// aapt resource value: 0x7f010011
			public const int behindScrollScale = 2130771985;
			
			// aapt resource value: 0x7f010010
			public const int behindWidth = 2130771984;
			
			// aapt resource value: 0x7f01001a
			public const int customFont = 2130771994;
			
			// aapt resource value: 0x7f010017
			public const int fadeDegree = 2130771991;
			
			// aapt resource value: 0x7f010016
			public const int fadeEnabled = 2130771990;
			
			// aapt resource value: 0x7f01000a
			public const int font = 2130771978;
			
			// aapt resource value: 0x7f010003
			public const int fontProviderAuthority = 2130771971;
			
			// aapt resource value: 0x7f010006
			public const int fontProviderCerts = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int fontProviderFetchStrategy = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int fontProviderFetchTimeout = 2130771976;
			
			// aapt resource value: 0x7f010004
			public const int fontProviderPackage = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int fontProviderQuery = 2130771973;
			
			// aapt resource value: 0x7f010009
			public const int fontStyle = 2130771977;
			
			// aapt resource value: 0x7f01000b
			public const int fontWeight = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int mode = 2130771980;
			
			// aapt resource value: 0x7f010019
			public const int selectorDrawable = 2130771993;
			
			// aapt resource value: 0x7f010018
			public const int selectorEnabled = 2130771992;
			
			// aapt resource value: 0x7f010014
			public const int shadowDrawable = 2130771988;
			
			// aapt resource value: 0x7f010015
			public const int shadowWidth = 2130771989;
			
			// aapt resource value: 0x7f01001b
			public const int textSize = 2130771995;
			
			// aapt resource value: 0x7f010012
			public const int touchModeAbove = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int touchModeBehind = 2130771987;
			
			// aapt resource value: 0x7f01001c
			public const int type = 2130771996;
			
			// aapt resource value: 0x7f01000d
			public const int viewAbove = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int viewBehind = 2130771982;
		
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
		
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_embed_tabs = 2131427328;
			
			static Boolean() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f0a000c
			public const int DarkGrey = 2131361804;
			
			// aapt resource value: 0x7f0a0008
			public const int DarkYellow = 2131361800;
			
			// aapt resource value: 0x7f0a0011
			public const int GreyText = 2131361809;
			
			// aapt resource value: 0x7f0a000a
			public const int LightGrey = 2131361802;
			
			// aapt resource value: 0x7f0a0009
			public const int LightYellow = 2131361801;
			
			// aapt resource value: 0x7f0a000b
			public const int MediumGrey = 2131361803;
			
			// aapt resource value: 0x7f0a000d
			public const int PureBlack = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int PureWhite = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int YellowText = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int YellowTextMedium = 2131361808;
			
			// aapt resource value: 0x7f0a0013
			public const int acolor = 2131361811;
			
			// aapt resource value: 0x7f0a0003
			public const int notification_action_color_filter = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int notification_icon_bg_color = 2131361796;
			
			// aapt resource value: 0x7f0a0000
			public const int notification_material_background_media_default_color = 2131361792;
			
			// aapt resource value: 0x7f0a0007
			public const int orange = 2131361799;
			
			// aapt resource value: 0x7f0a0001
			public const int primary_text_default_material_dark = 2131361793;
			
			// aapt resource value: 0x7f0a0005
			public const int ripple_material_light = 2131361797;
			
			// aapt resource value: 0x7f0a0012
			public const int ripplecolor = 2131361810;
			
			// aapt resource value: 0x7f0a0002
			public const int secondary_text_default_material_dark = 2131361794;
			
			// aapt resource value: 0x7f0a0006
			public const int secondary_text_default_material_light = 2131361798;
			
			// aapt resource value: 0x7f0a0014
			public const int background = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int PrayerGreen = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int transparentx = 2131361814;
			
			static Color() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f0c0004
			public const int compat_button_inset_horizontal_material = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int compat_button_inset_vertical_material = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int compat_button_padding_horizontal_material = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int compat_button_padding_vertical_material = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int compat_control_corner_material = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int notification_action_icon_size = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int notification_action_text_size = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int notification_big_circle_margin = 2131492875;
			
			// aapt resource value: 0x7f0c0001
			public const int notification_content_margin_start = 2131492865;
			
			// aapt resource value: 0x7f0c000c
			public const int notification_large_icon_height = 2131492876;
			
			// aapt resource value: 0x7f0c000d
			public const int notification_large_icon_width = 2131492877;
			
			// aapt resource value: 0x7f0c0002
			public const int notification_main_column_padding_top = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int notification_media_narrow_margin = 2131492867;
			
			// aapt resource value: 0x7f0c000e
			public const int notification_right_icon_size = 2131492878;
			
			// aapt resource value: 0x7f0c0000
			public const int notification_right_side_padding_top = 2131492864;
			
			// aapt resource value: 0x7f0c000f
			public const int notification_small_icon_background_padding = 2131492879;
			
			// aapt resource value: 0x7f0c0010
			public const int notification_small_icon_size_as_large = 2131492880;
			
			// aapt resource value: 0x7f0c0011
			public const int notification_subtext_size = 2131492881;
			
			// aapt resource value: 0x7f0c0012
			public const int notification_top_pad = 2131492882;
			
			// aapt resource value: 0x7f0c0013
			public const int notification_top_pad_large_text = 2131492883;
			
			// aapt resource value: 0x7f0c0016
			public const int list_padding = 2131492886;
			
			// aapt resource value: 0x7f0c0017
			public const int shadow_width = 2131492887;
			
			// aapt resource value: 0x7f0c0014
			public const int slidingmenu_offset = 2131492884;
			
			// aapt resource value: 0x7f0c0015
			public const int slidingmenu_offset_right = 2131492885;
			
			// aapt resource value: 0x7f0c0018
			public const int actionbar_compat_height = 2131492888;
			
			// aapt resource value: 0x7f0c0019
			public const int prayCFs = 2131492889;
			
			static Dimension() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int dashedline = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int footertext = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int h_circle = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ic_action_action_settings = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ic_action_alarms = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_action_baseline_help_outline_white_48 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_action_collapse = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_action_content_undo = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_action_copy = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_action_device_now_widgets = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ic_action_drawer = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_action_expand = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ic_action_important = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_action_make_available_offline = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_action_make_available_offline2 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_action_navigation_refresh = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_action_not_important = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ic_action_play = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int ic_action_quran_rehal = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ic_action_refresh = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ic_action_repeat = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int ic_action_search = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ic_action_settings = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int ic_action_share = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int ic_action_small_icon = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int ic_action_social_notifications_none = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int ic_action_social_share = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int ic_action_tasbih = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_action_undo = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_action_volume_muted = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_action_volume_on = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_edit = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int ic_launcher = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ic_lock_open = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int ic_lock_outline = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int ic_record_voice_over = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ic_touch_app = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int icon = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int InsidePrayerMenu = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int listItem_highlighted = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int logo = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int logo10 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int notification_action_background = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int notification_bg = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int notification_bg_low = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int notification_bg_low_normal = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int notification_bg_low_pressed = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int notification_bg_normal = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int notification_bg_normal_pressed = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int notification_icon_background = 2130837553;
			
			// aapt resource value: 0x7f020041
			public const int notification_template_icon_bg = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int notification_template_icon_low_bg = 2130837570;
			
			// aapt resource value: 0x7f020032
			public const int notification_tile_bg = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int notify_panel_notification_icon_bg = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int org = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int Progressbar_Progress = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int seekbar_background = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int seekbar_progress = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int seekbar_style = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int seekbar_thumb = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int splash_box = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int tajweeb_button = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int tasbih_rectangle = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int test1 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int test2 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int toast_border = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int xvcolor = 2130837568;
			
			// aapt resource value: 0x7f020043
			public const int circleshapepressedPurple = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int circleshapePurple = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int favorite = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int favorite_red = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int go_down = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int go_up = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int il = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int iu = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int markedicon = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int pin = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int pin_in = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int pinnericon = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int roundshapefilledtajweed = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int roundshapetajweed = 2130837584;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0d00ec
			public const int Alphabet = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int AlphabetRule = 2131558637;
			
			// aapt resource value: 0x7f0d0040
			public const int ArabiclinearLayout = 2131558464;
			
			// aapt resource value: 0x7f0d00da
			public const int BeadSelector = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int BeadSelectorTextView = 2131558619;
			
			// aapt resource value: 0x7f0d005c
			public const int BodyChild1Lay = 2131558492;
			
			// aapt resource value: 0x7f0d00d0
			public const int BodyChild1LaySplash = 2131558608;
			
			// aapt resource value: 0x7f0d0066
			public const int BodyChild2Lay = 2131558502;
			
			// aapt resource value: 0x7f0d0065
			public const int BodyLay = 2131558501;
			
			// aapt resource value: 0x7f0d0027
			public const int BookIntro = 2131558439;
			
			// aapt resource value: 0x7f0d00be
			public const int BookSwitch = 2131558590;
			
			// aapt resource value: 0x7f0d006d
			public const int BookViewTxt = 2131558509;
			
			// aapt resource value: 0x7f0d002b
			public const int Bookname = 2131558443;
			
			// aapt resource value: 0x7f0d002d
			public const int Chaptername = 2131558445;
			
			// aapt resource value: 0x7f0d00e0
			public const int CircleText = 2131558624;
			
			// aapt resource value: 0x7f0d00c4
			public const int CityTextBox = 2131558596;
			
			// aapt resource value: 0x7f0d003c
			public const int CopyButton = 2131558460;
			
			// aapt resource value: 0x7f0d0071
			public const int DurationLabel = 2131558513;
			
			// aapt resource value: 0x7f0d00c6
			public const int DynamicText = 2131558598;
			
			// aapt resource value: 0x7f0d00c8
			public const int EnableButton = 2131558600;
			
			// aapt resource value: 0x7f0d00ca
			public const int EnableText = 2131558602;
			
			// aapt resource value: 0x7f0d0032
			public const int FeedbackBox = 2131558450;
			
			// aapt resource value: 0x7f0d0034
			public const int FeedbackEmailMsg = 2131558452;
			
			// aapt resource value: 0x7f0d0067
			public const int FooterUp = 2131558503;
			
			// aapt resource value: 0x7f0d004c
			public const int GeneralHelpLayout = 2131558476;
			
			// aapt resource value: 0x7f0d001f
			public const int GroupToggle1 = 2131558431;
			
			// aapt resource value: 0x7f0d00b1
			public const int GroupToggle10 = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int GroupToggle11 = 2131558578;
			
			// aapt resource value: 0x7f0d0021
			public const int GroupToggle2 = 2131558433;
			
			// aapt resource value: 0x7f0d004e
			public const int GroupToggle3 = 2131558478;
			
			// aapt resource value: 0x7f0d0052
			public const int GroupToggle4 = 2131558482;
			
			// aapt resource value: 0x7f0d00ac
			public const int GroupToggle5 = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int GroupToggle6 = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int GroupToggle7 = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int GroupToggle8 = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int GroupToggle9 = 2131558576;
			
			// aapt resource value: 0x7f0d003a
			public const int HadithBook = 2131558458;
			
			// aapt resource value: 0x7f0d003f
			public const int HadithChapter = 2131558463;
			
			// aapt resource value: 0x7f0d0041
			public const int HadithLine1 = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int HadithLine2 = 2131558466;
			
			// aapt resource value: 0x7f0d0044
			public const int HadithLine3 = 2131558468;
			
			// aapt resource value: 0x7f0d0023
			public const int HeadLayout = 2131558435;
			
			// aapt resource value: 0x7f0d0097
			public const int HeadLayout2 = 2131558551;
			
			// aapt resource value: 0x7f0d0025
			public const int IntroLayout = 2131558437;
			
			// aapt resource value: 0x7f0d0029
			public const int IsFavorite = 2131558441;
			
			// aapt resource value: 0x7f0d0038
			public const int KeywordTxt = 2131558456;
			
			// aapt resource value: 0x7f0d005d
			public const int KeywordTxt1 = 2131558493;
			
			// aapt resource value: 0x7f0d009f
			public const int Line1 = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int Line2 = 2131558560;
			
			// aapt resource value: 0x7f0d0053
			public const int ListItemOuterLayout = 2131558483;
			
			// aapt resource value: 0x7f0d00c2
			public const int LocationDesc = 2131558594;
			
			// aapt resource value: 0x7f0d00cb
			public const int LocationFooter = 2131558603;
			
			// aapt resource value: 0x7f0d00c0
			public const int LocationHeader = 2131558592;
			
			// aapt resource value: 0x7f0d00bf
			public const int LocationParentLayout = 2131558591;
			
			// aapt resource value: 0x7f0d00c1
			public const int LocationSelection = 2131558593;
			
			// aapt resource value: 0x7f0d00c3
			public const int LocationTypeDesc1 = 2131558595;
			
			// aapt resource value: 0x7f0d00e2
			public const int LockButton = 2131558626;
			
			// aapt resource value: 0x7f0d0064
			public const int MainHadith = 2131558500;
			
			// aapt resource value: 0x7f0d006e
			public const int MainMenuListView = 2131558510;
			
			// aapt resource value: 0x7f0d00e8
			public const int Marked1 = 2131558632;
			
			// aapt resource value: 0x7f0d00e7
			public const int Marked2 = 2131558631;
			
			// aapt resource value: 0x7f0d00e6
			public const int Marked3 = 2131558630;
			
			// aapt resource value: 0x7f0d00e5
			public const int Marked4 = 2131558629;
			
			// aapt resource value: 0x7f0d00e4
			public const int Marked5 = 2131558628;
			
			// aapt resource value: 0x7f0d00e3
			public const int Marked6 = 2131558627;
			
			// aapt resource value: 0x7f0d0043
			public const int MeaninglinearLayout = 2131558467;
			
			// aapt resource value: 0x7f0d00a2
			public const int Minus = 2131558562;
			
			// aapt resource value: 0x7f0d007a
			public const int MinusA = 2131558522;
			
			// aapt resource value: 0x7f0d0077
			public const int MinusD = 2131558519;
			
			// aapt resource value: 0x7f0d0074
			public const int MinusF = 2131558516;
			
			// aapt resource value: 0x7f0d0080
			public const int MinusI = 2131558528;
			
			// aapt resource value: 0x7f0d007d
			public const int MinusM = 2131558525;
			
			// aapt resource value: 0x7f0d001a
			public const int MyText1 = 2131558426;
			
			// aapt resource value: 0x7f0d0024
			public const int MyText2 = 2131558436;
			
			// aapt resource value: 0x7f0d001b
			public const int MyText3 = 2131558427;
			
			// aapt resource value: 0x7f0d00b9
			public const int MyText4 = 2131558585;
			
			// aapt resource value: 0x7f0d00bb
			public const int MyText5 = 2131558587;
			
			// aapt resource value: 0x7f0d00bd
			public const int MyText6 = 2131558589;
			
			// aapt resource value: 0x7f0d0015
			public const int MyTextView = 2131558421;
			
			// aapt resource value: 0x7f0d0056
			public const int MyTextView1 = 2131558486;
			
			// aapt resource value: 0x7f0d0058
			public const int MyTextView2 = 2131558488;
			
			// aapt resource value: 0x7f0d005a
			public const int MyTextView3 = 2131558490;
			
			// aapt resource value: 0x7f0d0016
			public const int MyTextViewLoad = 2131558422;
			
			// aapt resource value: 0x7f0d00b8
			public const int Negative = 2131558584;
			
			// aapt resource value: 0x7f0d00c7
			public const int NetworkenablerLayout = 2131558599;
			
			// aapt resource value: 0x7f0d00a3
			public const int NumberDisplay = 2131558563;
			
			// aapt resource value: 0x7f0d0079
			public const int NumberDisplayA = 2131558521;
			
			// aapt resource value: 0x7f0d0076
			public const int NumberDisplayD = 2131558518;
			
			// aapt resource value: 0x7f0d0073
			public const int NumberDisplayF = 2131558515;
			
			// aapt resource value: 0x7f0d007f
			public const int NumberDisplayI = 2131558527;
			
			// aapt resource value: 0x7f0d007c
			public const int NumberDisplayM = 2131558524;
			
			// aapt resource value: 0x7f0d00d4
			public const int ParentInsideSV = 2131558612;
			
			// aapt resource value: 0x7f0d003b
			public const int PinButton = 2131558459;
			
			// aapt resource value: 0x7f0d0096
			public const int PinLayout = 2131558550;
			
			// aapt resource value: 0x7f0d00a4
			public const int Plus = 2131558564;
			
			// aapt resource value: 0x7f0d0078
			public const int PlusA = 2131558520;
			
			// aapt resource value: 0x7f0d0075
			public const int PlusD = 2131558517;
			
			// aapt resource value: 0x7f0d0072
			public const int PlusF = 2131558514;
			
			// aapt resource value: 0x7f0d007e
			public const int PlusI = 2131558526;
			
			// aapt resource value: 0x7f0d007b
			public const int PlusM = 2131558523;
			
			// aapt resource value: 0x7f0d00b6
			public const int Positive = 2131558582;
			
			// aapt resource value: 0x7f0d0062
			public const int PrayBottomLeft = 2131558498;
			
			// aapt resource value: 0x7f0d004b
			public const int PrayBottomRight = 2131558475;
			
			// aapt resource value: 0x7f0d0061
			public const int PrayTopLeft = 2131558497;
			
			// aapt resource value: 0x7f0d004a
			public const int PrayTopRight = 2131558474;
			
			// aapt resource value: 0x7f0d00a6
			public const int PrayerChain = 2131558566;
			
			// aapt resource value: 0x7f0d00a5
			public const int PrayerDate = 2131558565;
			
			// aapt resource value: 0x7f0d0099
			public const int PrayerHelpButton = 2131558553;
			
			// aapt resource value: 0x7f0d00a7
			public const int PrayerInfo = 2131558567;
			
			// aapt resource value: 0x7f0d0048
			public const int PrayerLocation = 2131558472;
			
			// aapt resource value: 0x7f0d0060
			public const int PrayerName = 2131558496;
			
			// aapt resource value: 0x7f0d00a9
			public const int PrayerNameArabic = 2131558569;
			
			// aapt resource value: 0x7f0d00a8
			public const int PrayerNameEnglish = 2131558568;
			
			// aapt resource value: 0x7f0d009c
			public const int PrayerSettingButton = 2131558556;
			
			// aapt resource value: 0x7f0d009b
			public const int PrayerShareButton = 2131558555;
			
			// aapt resource value: 0x7f0d0045
			public const int PrayerShot1 = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int PrayerShot2 = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int PrayerShot3 = 2131558471;
			
			// aapt resource value: 0x7f0d0049
			public const int PrayerShotFooter = 2131558473;
			
			// aapt resource value: 0x7f0d009a
			public const int PrayerSoundButton = 2131558554;
			
			// aapt resource value: 0x7f0d00aa
			public const int PrayerTime = 2131558570;
			
			// aapt resource value: 0x7f0d0098
			public const int PrayerUndoButton = 2131558552;
			
			// aapt resource value: 0x7f0d00a1
			public const int QuickJumpButton = 2131558561;
			
			// aapt resource value: 0x7f0d0022
			public const int ReaderLayout = 2131558434;
			
			// aapt resource value: 0x7f0d00e1
			public const int ResetTextView = 2131558625;
			
			// aapt resource value: 0x7f0d001e
			public const int Row1Label = 2131558430;
			
			// aapt resource value: 0x7f0d0020
			public const int Row2Label = 2131558432;
			
			// aapt resource value: 0x7f0d004d
			public const int Row3Label = 2131558477;
			
			// aapt resource value: 0x7f0d0051
			public const int Row4Label = 2131558481;
			
			// aapt resource value: 0x7f0d0028
			public const int RowId = 2131558440;
			
			// aapt resource value: 0x7f0d00ab
			public const int SearchBook = 2131558571;
			
			// aapt resource value: 0x7f0d0039
			public const int SearchBox = 2131558457;
			
			// aapt resource value: 0x7f0d0033
			public const int SendFeedback = 2131558451;
			
			// aapt resource value: 0x7f0d006a
			public const int Setting = 2131558506;
			
			// aapt resource value: 0x7f0d00cd
			public const int SettingDesc = 2131558605;
			
			// aapt resource value: 0x7f0d009d
			public const int SettingJumpLayout = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int SettingJumpLayoutInner = 2131558558;
			
			// aapt resource value: 0x7f0d00ce
			public const int SettingList = 2131558606;
			
			// aapt resource value: 0x7f0d00cc
			public const int SettingName = 2131558604;
			
			// aapt resource value: 0x7f0d003e
			public const int ShareButton = 2131558462;
			
			// aapt resource value: 0x7f0d0012
			public const int StarButton = 2131558418;
			
			// aapt resource value: 0x7f0d002f
			public const int Switch = 2131558447;
			
			// aapt resource value: 0x7f0d00f3
			public const int TajweedButton1 = 2131558643;
			
			// aapt resource value: 0x7f0d00f6
			public const int TajweedButton10 = 2131558646;
			
			// aapt resource value: 0x7f0d00f5
			public const int TajweedButton11 = 2131558645;
			
			// aapt resource value: 0x7f0d00f4
			public const int TajweedButton12 = 2131558644;
			
			// aapt resource value: 0x7f0d00ff
			public const int TajweedButton13 = 2131558655;
			
			// aapt resource value: 0x7f0d00fe
			public const int TajweedButton14 = 2131558654;
			
			// aapt resource value: 0x7f0d00fd
			public const int TajweedButton15 = 2131558653;
			
			// aapt resource value: 0x7f0d00fc
			public const int TajweedButton16 = 2131558652;
			
			// aapt resource value: 0x7f0d00fb
			public const int TajweedButton17 = 2131558651;
			
			// aapt resource value: 0x7f0d00fa
			public const int TajweedButton18 = 2131558650;
			
			// aapt resource value: 0x7f0d0105
			public const int TajweedButton19 = 2131558661;
			
			// aapt resource value: 0x7f0d00f2
			public const int TajweedButton2 = 2131558642;
			
			// aapt resource value: 0x7f0d0104
			public const int TajweedButton20 = 2131558660;
			
			// aapt resource value: 0x7f0d0103
			public const int TajweedButton21 = 2131558659;
			
			// aapt resource value: 0x7f0d0102
			public const int TajweedButton22 = 2131558658;
			
			// aapt resource value: 0x7f0d0101
			public const int TajweedButton23 = 2131558657;
			
			// aapt resource value: 0x7f0d0100
			public const int TajweedButton24 = 2131558656;
			
			// aapt resource value: 0x7f0d010b
			public const int TajweedButton25 = 2131558667;
			
			// aapt resource value: 0x7f0d010a
			public const int TajweedButton26 = 2131558666;
			
			// aapt resource value: 0x7f0d0109
			public const int TajweedButton27 = 2131558665;
			
			// aapt resource value: 0x7f0d0108
			public const int TajweedButton28 = 2131558664;
			
			// aapt resource value: 0x7f0d0107
			public const int TajweedButton29 = 2131558663;
			
			// aapt resource value: 0x7f0d00f1
			public const int TajweedButton3 = 2131558641;
			
			// aapt resource value: 0x7f0d0106
			public const int TajweedButton30 = 2131558662;
			
			// aapt resource value: 0x7f0d00f0
			public const int TajweedButton4 = 2131558640;
			
			// aapt resource value: 0x7f0d00ef
			public const int TajweedButton5 = 2131558639;
			
			// aapt resource value: 0x7f0d00ee
			public const int TajweedButton6 = 2131558638;
			
			// aapt resource value: 0x7f0d00f9
			public const int TajweedButton7 = 2131558649;
			
			// aapt resource value: 0x7f0d00f8
			public const int TajweedButton8 = 2131558648;
			
			// aapt resource value: 0x7f0d00f7
			public const int TajweedButton9 = 2131558647;
			
			// aapt resource value: 0x7f0d00d9
			public const int Tasbih = 2131558617;
			
			// aapt resource value: 0x7f0d00dc
			public const int TasbihCount = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int TasbihCountTextView = 2131558621;
			
			// aapt resource value: 0x7f0d00d8
			public const int TasbihParentLayout = 2131558616;
			
			// aapt resource value: 0x7f0d0054
			public const int TextItem = 2131558484;
			
			// aapt resource value: 0x7f0d0069
			public const int TimeButton = 2131558505;
			
			// aapt resource value: 0x7f0d002e
			public const int Tittle = 2131558446;
			
			// aapt resource value: 0x7f0d0030
			public const int Toggle1 = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int Toggle2 = 2131558449;
			
			// aapt resource value: 0x7f0d00d6
			public const int ToolText1 = 2131558614;
			
			// aapt resource value: 0x7f0d00de
			public const int TotalBeads = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int TotalBeadsTextView = 2131558623;
			
			// aapt resource value: 0x7f0d010e
			public const int about_app = 2131558670;
			
			// aapt resource value: 0x7f0d0084
			public const int action0 = 2131558532;
			
			// aapt resource value: 0x7f0d0081
			public const int action_container = 2131558529;
			
			// aapt resource value: 0x7f0d0088
			public const int action_divider = 2131558536;
			
			// aapt resource value: 0x7f0d0082
			public const int action_image = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int action_text = 2131558531;
			
			// aapt resource value: 0x7f0d0092
			public const int actions = 2131558546;
			
			// aapt resource value: 0x7f0d0006
			public const int adView = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int @async = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int blocking = 2131558408;
			
			// aapt resource value: 0x7f0d0085
			public const int cancel_action = 2131558533;
			
			// aapt resource value: 0x7f0d002c
			public const int chapter_menu_frame = 2131558444;
			
			// aapt resource value: 0x7f0d008d
			public const int chronometer = 2131558541;
			
			// aapt resource value: 0x7f0d00c5
			public const int divider = 2131558597;
			
			// aapt resource value: 0x7f0d00d5
			public const int divider9 = 2131558613;
			
			// aapt resource value: 0x7f0d0094
			public const int end_padder = 2131558548;
			
			// aapt resource value: 0x7f0d003d
			public const int favButton = 2131558461;
			
			// aapt resource value: 0x7f0d0009
			public const int forever = 2131558409;
			
			// aapt resource value: 0x7f0d006b
			public const int fragment1 = 2131558507;
			
			// aapt resource value: 0x7f0d000e
			public const int fullscreen = 2131558414;
			
			// aapt resource value: 0x7f0d010d
			public const int help = 2131558669;
			
			// aapt resource value: 0x7f0d008f
			public const int icon = 2131558543;
			
			// aapt resource value: 0x7f0d0093
			public const int icon_group = 2131558547;
			
			// aapt resource value: 0x7f0d0068
			public const int imageView1 = 2131558504;
			
			// aapt resource value: 0x7f0d008e
			public const int info = 2131558542;
			
			// aapt resource value: 0x7f0d000a
			public const int italic = 2131558410;
			
			// aapt resource value: 0x7f0d000c
			public const int left = 2131558412;
			
			// aapt resource value: 0x7f0d0000
			public const int line1 = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int line3 = 2131558401;
			
			// aapt resource value: 0x7f0d001c
			public const int linearLayout1 = 2131558428;
			
			// aapt resource value: 0x7f0d0011
			public const int linearLayout10 = 2131558417;
			
			// aapt resource value: 0x7f0d0059
			public const int linearLayout12 = 2131558489;
			
			// aapt resource value: 0x7f0d0057
			public const int linearLayout13 = 2131558487;
			
			// aapt resource value: 0x7f0d0055
			public const int linearLayout14 = 2131558485;
			
			// aapt resource value: 0x7f0d005b
			public const int linearLayout18 = 2131558491;
			
			// aapt resource value: 0x7f0d005e
			public const int linearLayout19 = 2131558494;
			
			// aapt resource value: 0x7f0d0018
			public const int linearLayout2 = 2131558424;
			
			// aapt resource value: 0x7f0d0063
			public const int linearLayout20 = 2131558499;
			
			// aapt resource value: 0x7f0d005f
			public const int linearLayout21 = 2131558495;
			
			// aapt resource value: 0x7f0d001d
			public const int linearLayout3 = 2131558429;
			
			// aapt resource value: 0x7f0d0019
			public const int linearLayout4 = 2131558425;
			
			// aapt resource value: 0x7f0d0010
			public const int linearLayout5 = 2131558416;
			
			// aapt resource value: 0x7f0d0017
			public const int linearLayout6 = 2131558423;
			
			// aapt resource value: 0x7f0d0013
			public const int linearLayout7 = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int linearLayout8 = 2131558420;
			
			// aapt resource value: 0x7f0d00b7
			public const int linearLayoutCancel = 2131558583;
			
			// aapt resource value: 0x7f0d00b4
			public const int linearLayoutCityBlock = 2131558580;
			
			// aapt resource value: 0x7f0d00c9
			public const int linearLayoutEnable = 2131558601;
			
			// aapt resource value: 0x7f0d0050
			public const int linearLayoutFourth = 2131558480;
			
			// aapt resource value: 0x7f0d00d1
			public const int linearLayoutNotEnable = 2131558609;
			
			// aapt resource value: 0x7f0d004f
			public const int linearLayoutPartitionFourth = 2131558479;
			
			// aapt resource value: 0x7f0d00bc
			public const int linearLayoutRateCancel = 2131558588;
			
			// aapt resource value: 0x7f0d00ba
			public const int linearLayoutRateNow = 2131558586;
			
			// aapt resource value: 0x7f0d00b5
			public const int linearLayoutSet = 2131558581;
			
			// aapt resource value: 0x7f0d0095
			public const int listPin = 2131558549;
			
			// aapt resource value: 0x7f0d002a
			public const int listRead = 2131558442;
			
			// aapt resource value: 0x7f0d00b3
			public const int listReadTemp = 2131558579;
			
			// aapt resource value: 0x7f0d006c
			public const int main_menu_content = 2131558508;
			
			// aapt resource value: 0x7f0d006f
			public const int main_menu_frame = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int main_menu_frame_right = 2131558512;
			
			// aapt resource value: 0x7f0d000f
			public const int margin = 2131558415;
			
			// aapt resource value: 0x7f0d0087
			public const int media_actions = 2131558535;
			
			// aapt resource value: 0x7f0d010c
			public const int new_game1 = 2131558668;
			
			// aapt resource value: 0x7f0d000b
			public const int normal = 2131558411;
			
			// aapt resource value: 0x7f0d0091
			public const int notification_background = 2131558545;
			
			// aapt resource value: 0x7f0d008a
			public const int notification_main_column = 2131558538;
			
			// aapt resource value: 0x7f0d0089
			public const int notification_main_column_container = 2131558537;
			
			// aapt resource value: 0x7f0d00e9
			public const int progressBar1 = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int progressBar2 = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int progressBar3 = 2131558635;
			
			// aapt resource value: 0x7f0d000d
			public const int right = 2131558413;
			
			// aapt resource value: 0x7f0d0090
			public const int right_icon = 2131558544;
			
			// aapt resource value: 0x7f0d008b
			public const int right_side = 2131558539;
			
			// aapt resource value: 0x7f0d0026
			public const int scrollView1 = 2131558438;
			
			// aapt resource value: 0x7f0d00d7
			public const int seekBar1 = 2131558615;
			
			// aapt resource value: 0x7f0d0005
			public const int selected_view = 2131558405;
			
			// aapt resource value: 0x7f0d00cf
			public const int slidingmenumain = 2131558607;
			
			// aapt resource value: 0x7f0d0035
			public const int spinner1 = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int spinner2 = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int spinner3 = 2131558455;
			
			// aapt resource value: 0x7f0d0086
			public const int status_bar_latest_event_content = 2131558534;
			
			// aapt resource value: 0x7f0d0002
			public const int text = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int text2 = 2131558403;
			
			// aapt resource value: 0x7f0d008c
			public const int time = 2131558540;
			
			// aapt resource value: 0x7f0d0004
			public const int title = 2131558404;
			
			// aapt resource value: 0x7f0d00d2
			public const int toast_image = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int toast_text = 2131558611;
			
			// aapt resource value: 0x7f0d010f
			public const int action_icon = 2131558671;
			
			// aapt resource value: 0x7f0d0110
			public const int ad1 = 2131558672;
			
			// aapt resource value: 0x7f0d0111
			public const int adlayout2 = 2131558673;
			
			// aapt resource value: 0x7f0d0112
			public const int adMobView = 2131558674;
			
			// aapt resource value: 0x7f0d0113
			public const int adView4 = 2131558675;
			
			// aapt resource value: 0x7f0d0114
			public const int alert1_list = 2131558676;
			
			// aapt resource value: 0x7f0d0115
			public const int ArabicLayout = 2131558677;
			
			// aapt resource value: 0x7f0d0116
			public const int ArabicText = 2131558678;
			
			// aapt resource value: 0x7f0d0117
			public const int ayat1 = 2131558679;
			
			// aapt resource value: 0x7f0d0118
			public const int b1 = 2131558680;
			
			// aapt resource value: 0x7f0d0119
			public const int b10 = 2131558681;
			
			// aapt resource value: 0x7f0d011a
			public const int b11 = 2131558682;
			
			// aapt resource value: 0x7f0d011b
			public const int b12 = 2131558683;
			
			// aapt resource value: 0x7f0d011c
			public const int b13 = 2131558684;
			
			// aapt resource value: 0x7f0d011d
			public const int b14 = 2131558685;
			
			// aapt resource value: 0x7f0d011e
			public const int b15 = 2131558686;
			
			// aapt resource value: 0x7f0d011f
			public const int b16 = 2131558687;
			
			// aapt resource value: 0x7f0d0120
			public const int b17 = 2131558688;
			
			// aapt resource value: 0x7f0d0121
			public const int b18 = 2131558689;
			
			// aapt resource value: 0x7f0d0122
			public const int b19 = 2131558690;
			
			// aapt resource value: 0x7f0d0123
			public const int b2 = 2131558691;
			
			// aapt resource value: 0x7f0d0124
			public const int b20 = 2131558692;
			
			// aapt resource value: 0x7f0d0125
			public const int b21 = 2131558693;
			
			// aapt resource value: 0x7f0d0126
			public const int b22 = 2131558694;
			
			// aapt resource value: 0x7f0d0127
			public const int b23 = 2131558695;
			
			// aapt resource value: 0x7f0d0128
			public const int b24 = 2131558696;
			
			// aapt resource value: 0x7f0d0129
			public const int b25 = 2131558697;
			
			// aapt resource value: 0x7f0d012a
			public const int b26 = 2131558698;
			
			// aapt resource value: 0x7f0d012b
			public const int b27 = 2131558699;
			
			// aapt resource value: 0x7f0d012c
			public const int b28 = 2131558700;
			
			// aapt resource value: 0x7f0d012d
			public const int b29 = 2131558701;
			
			// aapt resource value: 0x7f0d012e
			public const int b3 = 2131558702;
			
			// aapt resource value: 0x7f0d012f
			public const int b30 = 2131558703;
			
			// aapt resource value: 0x7f0d0130
			public const int b4 = 2131558704;
			
			// aapt resource value: 0x7f0d0131
			public const int b5 = 2131558705;
			
			// aapt resource value: 0x7f0d0132
			public const int b6 = 2131558706;
			
			// aapt resource value: 0x7f0d0133
			public const int b7 = 2131558707;
			
			// aapt resource value: 0x7f0d0134
			public const int b8 = 2131558708;
			
			// aapt resource value: 0x7f0d0135
			public const int b9 = 2131558709;
			
			// aapt resource value: 0x7f0d0136
			public const int BookLabel = 2131558710;
			
			// aapt resource value: 0x7f0d0137
			public const int bookListContainer = 2131558711;
			
			// aapt resource value: 0x7f0d0138
			public const int bookmark_icon = 2131558712;
			
			// aapt resource value: 0x7f0d0139
			public const int books_blist = 2131558713;
			
			// aapt resource value: 0x7f0d013a
			public const int books_tv = 2131558714;
			
			// aapt resource value: 0x7f0d013c
			public const int button3 = 2131558716;
			
			// aapt resource value: 0x7f0d013d
			public const int button8 = 2131558717;
			
			// aapt resource value: 0x7f0d013e
			public const int buttonOk = 2131558718;
			
			// aapt resource value: 0x7f0d013f
			public const int cancelButton = 2131558719;
			
			// aapt resource value: 0x7f0d0140
			public const int ContentChapter = 2131558720;
			
			// aapt resource value: 0x7f0d0141
			public const int ContentName = 2131558721;
			
			// aapt resource value: 0x7f0d0142
			public const int CurrentPrayer = 2131558722;
			
			// aapt resource value: 0x7f0d0143
			public const int DailyHadithLayout = 2131558723;
			
			// aapt resource value: 0x7f0d0144
			public const int editMessage = 2131558724;
			
			// aapt resource value: 0x7f0d0145
			public const int editText1 = 2131558725;
			
			// aapt resource value: 0x7f0d0146
			public const int emailMsg = 2131558726;
			
			// aapt resource value: 0x7f0d0147
			public const int EnglishText = 2131558727;
			
			// aapt resource value: 0x7f0d0148
			public const int extraListContainer = 2131558728;
			
			// aapt resource value: 0x7f0d0149
			public const int FavButton = 2131558729;
			
			// aapt resource value: 0x7f0d014a
			public const int flistview = 2131558730;
			
			// aapt resource value: 0x7f0d014b
			public const int fragmentHadithList = 2131558731;
			
			// aapt resource value: 0x7f0d014c
			public const int fragmentSearch = 2131558732;
			
			// aapt resource value: 0x7f0d014d
			public const int fragmenttitle = 2131558733;
			
			// aapt resource value: 0x7f0d014e
			public const int FrameAd = 2131558734;
			
			// aapt resource value: 0x7f0d014f
			public const int Hadith = 2131558735;
			
			// aapt resource value: 0x7f0d0150
			public const int HadithLayout = 2131558736;
			
			// aapt resource value: 0x7f0d0151
			public const int hadithlist = 2131558737;
			
			// aapt resource value: 0x7f0d0152
			public const int hHeader = 2131558738;
			
			// aapt resource value: 0x7f0d0153
			public const int HijriDate = 2131558739;
			
			// aapt resource value: 0x7f0d0154
			public const int iBook = 2131558740;
			
			// aapt resource value: 0x7f0d0155
			public const int imageView8 = 2131558741;
			
			// aapt resource value: 0x7f0d0157
			public const int layout_add_account_icon_arrow = 2131558743;
			
			// aapt resource value: 0x7f0d0158
			public const int layout_up_toggle = 2131558744;
			
			// aapt resource value: 0x7f0d0159
			public const int linearLayout = 2131558745;
			
			// aapt resource value: 0x7f0d015a
			public const int linearLayout16 = 2131558746;
			
			// aapt resource value: 0x7f0d015b
			public const int linearLayout17 = 2131558747;
			
			// aapt resource value: 0x7f0d015c
			public const int listview = 2131558748;
			
			// aapt resource value: 0x7f0d015d
			public const int listView1 = 2131558749;
			
			// aapt resource value: 0x7f0d015e
			public const int listView2 = 2131558750;
			
			// aapt resource value: 0x7f0d015f
			public const int listview2 = 2131558751;
			
			// aapt resource value: 0x7f0d0160
			public const int llayout1 = 2131558752;
			
			// aapt resource value: 0x7f0d0161
			public const int llCommand = 2131558753;
			
			// aapt resource value: 0x7f0d0162
			public const int llHelp = 2131558754;
			
			// aapt resource value: 0x7f0d0163
			public const int llInstructionCustomer = 2131558755;
			
			// aapt resource value: 0x7f0d0164
			public const int LlInstructionMosque = 2131558756;
			
			// aapt resource value: 0x7f0d0165
			public const int llInstructionMyself = 2131558757;
			
			// aapt resource value: 0x7f0d0166
			public const int llInstructionMyself1 = 2131558758;
			
			// aapt resource value: 0x7f0d0167
			public const int llInstructionMyself2 = 2131558759;
			
			// aapt resource value: 0x7f0d0168
			public const int locationDialogTextView = 2131558760;
			
			// aapt resource value: 0x7f0d0169
			public const int lv1 = 2131558761;
			
			// aapt resource value: 0x7f0d016a
			public const int lvbooks = 2131558762;
			
			// aapt resource value: 0x7f0d016b
			public const int lvindex = 2131558763;
			
			// aapt resource value: 0x7f0d016c
			public const int m2_l1 = 2131558764;
			
			// aapt resource value: 0x7f0d016d
			public const int m2_l2 = 2131558765;
			
			// aapt resource value: 0x7f0d016e
			public const int Meaning = 2131558766;
			
			// aapt resource value: 0x7f0d016f
			public const int Message = 2131558767;
			
			// aapt resource value: 0x7f0d0170
			public const int message = 2131558768;
			
			// aapt resource value: 0x7f0d0171
			public const int MinusListItem = 2131558769;
			
			// aapt resource value: 0x7f0d0172
			public const int mItemName = 2131558770;
			
			// aapt resource value: 0x7f0d0173
			public const int MyList = 2131558771;
			
			// aapt resource value: 0x7f0d0174
			public const int mySwitch1 = 2131558772;
			
			// aapt resource value: 0x7f0d0175
			public const int myTextView1 = 2131558773;
			
			// aapt resource value: 0x7f0d0176
			public const int mytitle = 2131558774;
			
			// aapt resource value: 0x7f0d0177
			public const int networkButton = 2131558775;
			
			// aapt resource value: 0x7f0d0178
			public const int networkEnabler = 2131558776;
			
			// aapt resource value: 0x7f0d0179
			public const int not_now = 2131558777;
			
			// aapt resource value: 0x7f0d017a
			public const int NumberDisplayTextView = 2131558778;
			
			// aapt resource value: 0x7f0d017b
			public const int numberPins = 2131558779;
			
			// aapt resource value: 0x7f0d017c
			public const int outerLinearLayout = 2131558780;
			
			// aapt resource value: 0x7f0d017d
			public const int OuterPrayLayout = 2131558781;
			
			// aapt resource value: 0x7f0d017e
			public const int ParaNameTextView = 2131558782;
			
			// aapt resource value: 0x7f0d017f
			public const int parent1 = 2131558783;
			
			// aapt resource value: 0x7f0d0180
			public const int parentLayout = 2131558784;
			
			// aapt resource value: 0x7f0d0181
			public const int PinCount = 2131558785;
			
			// aapt resource value: 0x7f0d0182
			public const int PlusListItem = 2131558786;
			
			// aapt resource value: 0x7f0d0183
			public const int prayDate = 2131558787;
			
			// aapt resource value: 0x7f0d0184
			public const int Prayer = 2131558788;
			
			// aapt resource value: 0x7f0d0185
			public const int PrayerAudioArabicName = 2131558789;
			
			// aapt resource value: 0x7f0d0186
			public const int PrayerAudioName = 2131558790;
			
			// aapt resource value: 0x7f0d0187
			public const int PrayerAudioTime = 2131558791;
			
			// aapt resource value: 0x7f0d0188
			public const int PrayerChainView = 2131558792;
			
			// aapt resource value: 0x7f0d0189
			public const int prayerhelp = 2131558793;
			
			// aapt resource value: 0x7f0d018a
			public const int prayerlayout = 2131558794;
			
			// aapt resource value: 0x7f0d018b
			public const int prayerlayout1 = 2131558795;
			
			// aapt resource value: 0x7f0d018c
			public const int prayerlayout2 = 2131558796;
			
			// aapt resource value: 0x7f0d018d
			public const int prayerqj = 2131558797;
			
			// aapt resource value: 0x7f0d018e
			public const int prayerrefresh = 2131558798;
			
			// aapt resource value: 0x7f0d018f
			public const int prayerset = 2131558799;
			
			// aapt resource value: 0x7f0d0190
			public const int prayershare = 2131558800;
			
			// aapt resource value: 0x7f0d0191
			public const int prayersound = 2131558801;
			
			// aapt resource value: 0x7f0d0192
			public const int PrayerTimeEnglish = 2131558802;
			
			// aapt resource value: 0x7f0d0193
			public const int PrayInfo = 2131558803;
			
			// aapt resource value: 0x7f0d0194
			public const int prayList = 2131558804;
			
			// aapt resource value: 0x7f0d0195
			public const int quranicon = 2131558805;
			
			// aapt resource value: 0x7f0d0196
			public const int rate = 2131558806;
			
			// aapt resource value: 0x7f0d0197
			public const int rlAds = 2131558807;
			
			// aapt resource value: 0x7f0d0198
			public const int s_d_2b_toggle1 = 2131558808;
			
			// aapt resource value: 0x7f0d0199
			public const int s_d_2b_toggle2 = 2131558809;
			
			// aapt resource value: 0x7f0d019a
			public const int s_d_s_SpinnerArabicTextSizeAdjustment = 2131558810;
			
			// aapt resource value: 0x7f0d019b
			public const int s_d_s_SpinnerArabicTypeName = 2131558811;
			
			// aapt resource value: 0x7f0d019c
			public const int s_d_s_SpinnerEnglishTextSizeAdjustment = 2131558812;
			
			// aapt resource value: 0x7f0d019d
			public const int ScrollView0 = 2131558813;
			
			// aapt resource value: 0x7f0d019e
			public const int search_edit_input = 2131558814;
			
			// aapt resource value: 0x7f0d019f
			public const int search_icon = 2131558815;
			
			// aapt resource value: 0x7f0d01a0
			public const int seekBar4 = 2131558816;
			
			// aapt resource value: 0x7f0d01a1
			public const int Send = 2131558817;
			
			// aapt resource value: 0x7f0d01a2
			public const int tb1 = 2131558818;
			
			// aapt resource value: 0x7f0d01a3
			public const int tb2 = 2131558819;
			
			// aapt resource value: 0x7f0d01a4
			public const int tb3 = 2131558820;
			
			// aapt resource value: 0x7f0d01a5
			public const int tb4 = 2131558821;
			
			// aapt resource value: 0x7f0d01a6
			public const int tb5 = 2131558822;
			
			// aapt resource value: 0x7f0d01a7
			public const int tb6 = 2131558823;
			
			// aapt resource value: 0x7f0d01a8
			public const int tb7 = 2131558824;
			
			// aapt resource value: 0x7f0d01a9
			public const int textview2 = 2131558825;
			
			// aapt resource value: 0x7f0d01aa
			public const int textView22 = 2131558826;
			
			// aapt resource value: 0x7f0d01ab
			public const int textView3 = 2131558827;
			
			// aapt resource value: 0x7f0d01ac
			public const int textView31 = 2131558828;
			
			// aapt resource value: 0x7f0d01ad
			public const int textView32 = 2131558829;
			
			// aapt resource value: 0x7f0d01ae
			public const int textview4 = 2131558830;
			
			// aapt resource value: 0x7f0d01af
			public const int textView5 = 2131558831;
			
			// aapt resource value: 0x7f0d01b0
			public const int textView6 = 2131558832;
			
			// aapt resource value: 0x7f0d01b1
			public const int textView7 = 2131558833;
			
			// aapt resource value: 0x7f0d01cd
			public const int textView8 = 2131558861;
			
			// aapt resource value: 0x7f0d01b2
			public const int time3 = 2131558834;
			
			// aapt resource value: 0x7f0d01b3
			public const int TimeLeft = 2131558835;
			
			// aapt resource value: 0x7f0d01b4
			public const int timeXtv = 2131558836;
			
			// aapt resource value: 0x7f0d01b5
			public const int Title = 2131558837;
			
			// aapt resource value: 0x7f0d01b6
			public const int TitleTextView = 2131558838;
			
			// aapt resource value: 0x7f0d01b7
			public const int Toast = 2131558839;
			
			// aapt resource value: 0x7f0d01b8
			public const int TodayDate = 2131558840;
			
			// aapt resource value: 0x7f0d01b9
			public const int topBot1 = 2131558841;
			
			// aapt resource value: 0x7f0d01ba
			public const int topBot2 = 2131558842;
			
			// aapt resource value: 0x7f0d01bb
			public const int translation = 2131558843;
			
			// aapt resource value: 0x7f0d01bc
			public const int tv3 = 2131558844;
			
			// aapt resource value: 0x7f0d01bd
			public const int tv5 = 2131558845;
			
			// aapt resource value: 0x7f0d01be
			public const int tv_header = 2131558846;
			
			// aapt resource value: 0x7f0d01bf
			public const int tv_title = 2131558847;
			
			// aapt resource value: 0x7f0d01c0
			public const int tvHadith = 2131558848;
			
			// aapt resource value: 0x7f0d01c1
			public const int tvHeader = 2131558849;
			
			// aapt resource value: 0x7f0d01c2
			public const int tview = 2131558850;
			
			// aapt resource value: 0x7f0d01c3
			public const int tvLastLocationName = 2131558851;
			
			// aapt resource value: 0x7f0d01c4
			public const int tvList = 2131558852;
			
			// aapt resource value: 0x7f0d01c5
			public const int tvloading = 2131558853;
			
			// aapt resource value: 0x7f0d01c6
			public const int tvLocationDesc = 2131558854;
			
			// aapt resource value: 0x7f0d01c7
			public const int tvLocationInstruction = 2131558855;
			
			// aapt resource value: 0x7f0d01c8
			public const int tvStateHeading = 2131558856;
			
			// aapt resource value: 0x7f0d01c9
			public const int tvtitle = 2131558857;
			
			// aapt resource value: 0x7f0d01ca
			public const int tvtitle1 = 2131558858;
			
			// aapt resource value: 0x7f0d01cb
			public const int tvtitle2 = 2131558859;
			
			// aapt resource value: 0x7f0d01cc
			public const int VersionTextView = 2131558860;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f070001
			public const int cancel_button_image_alpha = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int google_play_services_version = 2131165184;
			
			// aapt resource value: 0x7f070003
			public const int num_cols = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int status_bar_notification_info_maxnum = 2131165186;
			
			static Integer() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int about_me = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AsrMethod = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int book_reader_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int BookListViewItem = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int BookMarkListViewItem = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int chapter_menu_frame = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ChapterListViewItem = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CityYesNoListItem = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int DailyHadith = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int feedback = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Fonts = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int footer = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int HadithListViewItem = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int HadithShareLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Help = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int HighLatitude = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ListViewItem = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Main = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int main_menu_content = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int main_menu_frame = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int main_menu_frame_right = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int ManualAdjustment = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int notification_action = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int notification_action_tombstone = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int notification_media_action = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int notification_media_cancel_action = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int notification_template_big_media = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int notification_template_big_media_custom = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int notification_template_big_media_narrow = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int notification_template_big_media_narrow_custom = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int notification_template_custom_big = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int notification_template_icon_group = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int notification_template_lines_media = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int notification_template_media = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int notification_template_media_custom = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int notification_template_part_chronometer = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int notification_template_part_time = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int Pin_layout = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int PinListViewItem = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int Prayer_layout = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int PrayerAdjustmentControl = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int PrayerDateListviewItem = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int PrayerListViewItem = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int PrayerListViewItemchild = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int PrayerListViewItemTemp = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int PrayerMethod = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int PrayerNotification = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int PrayerSettingItem1 = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int PrayerSettingItemList = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int PrayerShareLayout = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int QuranBookMarkUpdator = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int RateApp = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Search_Setting_Item = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int SetLocationParameters = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int SetSunraise = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int SettingListItem = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int Settings = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int ShowPermission = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int slidingmenumain = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int splash_screen = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int ToastLayout = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int Tools = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int AboutUs = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int Alert_1a = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int Alert_1b = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int Alert_3 = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int BookList = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int books_book_list = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int ContentHome = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int CustomToast = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int d_settings_2buttons = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int d_settings_arabicfont = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int DateChooserItem = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int dialog2 = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int ExtraContentSlide = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int ExtraList = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int famousbooks = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int FavouriteDesign = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int Feedback = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int grid_list_prayer = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int hadithmenu = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int help = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int homelist = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int line_menu_2 = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int listdialog = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int listModeListFragment = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int listpinner = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int locationDialogLayout = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int menu = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int MenuListContent = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int MessageDesign = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int PopWindowRow = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int prayerListDialogLayout = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int prayerlistitem = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int prayerlisttemp = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int prayermenu = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int PrayerSetting2Row = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int PrayerSettingListRow = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int PrayerSettings = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int prayersettingsrowview = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int prayertime = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int Quran = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int QuranBookMark = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int QuranBookMark2 = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int Rater = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int readerview = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int SearchBookListRow = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int Setting = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int shareDialogLayout = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int SplashScreen = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int tools = 2130903150;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f060000
			public const int Asr = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int Awwabin = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int Dhuhr = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int EveningHadith = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int Fajir = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int Isha = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int Ishraq = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int Magrib = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int Midday = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int MorningHadith = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int sunrise = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int Sunset = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int Tahajjud = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int Fajr = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int Hadith_Evening = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int Hadith_Morning = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int Mainoon = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int Sunrise = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int Zohr = 2131099666;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f080009
			public const int ApplicationName = 2131230729;
			
			// aapt resource value: 0x7f080017
			public const int ArabicFontTypesPrompt = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int FontSizesPrompt = 2131230744;
			
			// aapt resource value: 0x7f080008
			public const int Hello = 2131230728;
			
			// aapt resource value: 0x7f080013
			public const int ad_unit_id_Interstitial_bookreader = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int ad_unit_id_Interstitial_bookreader_alert = 2131230740;
			
			// aapt resource value: 0x7f08000f
			public const int ad_unit_id_Interstitial_prayertimes = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int ad_unit_id_Interstitial_prayertimes_alert = 2131230736;
			
			// aapt resource value: 0x7f080016
			public const int ad_unit_id_Interstitial_tools = 2131230742;
			
			// aapt resource value: 0x7f080011
			public const int ad_unit_id_banner_bookreader = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int ad_unit_id_banner_bookreader_alert = 2131230738;
			
			// aapt resource value: 0x7f08000a
			public const int ad_unit_id_banner_hadith = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int ad_unit_id_banner_help_general = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int ad_unit_id_banner_help_prayer = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int ad_unit_id_banner_prayertimes = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int ad_unit_id_banner_prayertimes_alert = 2131230734;
			
			// aapt resource value: 0x7f080015
			public const int ad_unit_id_banner_tools = 2131230741;
			
			// aapt resource value: 0x7f080019
			public const int app_id = 2131230745;
			
			// aapt resource value: 0x7f080000
			public const int common_google_play_services_unknown_issue = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int s1 = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int s2 = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int s3 = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int s4 = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int s5 = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int s6 = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int status_bar_notification_info_overflow = 2131230727;
			
			// aapt resource value: 0x7f08001a
			public const int app_name = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int banner_ad_unit = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int banner_ad_unit_2 = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int banner_ad_unit_2u = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int banner_ad_unit_f = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int banner_ad_unit_notify = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int banner_ad_unit_notify_f = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int interstitial_ad_unit_2 = 2131230753;
			
			// aapt resource value: 0x7f080022
			public const int interstitial_ad_unit_2u = 2131230754;
			
			// aapt resource value: 0x7f080023
			public const int interstitialAdUnitIdTmp = 2131230755;
			
			// aapt resource value: 0x7f080024
			public const int Popup_admobID = 2131230756;
			
			// aapt resource value: 0x7f080025
			public const int PrayerHelp_admobID = 2131230757;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f09000e
			public const int DialogAnimation_2 = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int DialogTheme = 2131296271;
			
			// aapt resource value: 0x7f090010
			public const int DialogThemeStretch = 2131296272;
			
			// aapt resource value: 0x7f090006
			public const int TextAppearance_Compat_Notification = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int TextAppearance_Compat_Notification_Info = 2131296263;
			
			// aapt resource value: 0x7f090001
			public const int TextAppearance_Compat_Notification_Info_Media = 2131296257;
			
			// aapt resource value: 0x7f09000c
			public const int TextAppearance_Compat_Notification_Line2 = 2131296268;
			
			// aapt resource value: 0x7f090005
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131296261;
			
			// aapt resource value: 0x7f090002
			public const int TextAppearance_Compat_Notification_Media = 2131296258;
			
			// aapt resource value: 0x7f090008
			public const int TextAppearance_Compat_Notification_Time = 2131296264;
			
			// aapt resource value: 0x7f090003
			public const int TextAppearance_Compat_Notification_Time_Media = 2131296259;
			
			// aapt resource value: 0x7f090009
			public const int TextAppearance_Compat_Notification_Title = 2131296265;
			
			// aapt resource value: 0x7f090004
			public const int TextAppearance_Compat_Notification_Title_Media = 2131296260;
			
			// aapt resource value: 0x7f090000
			public const int Theme_IAPTheme = 2131296256;
			
			// aapt resource value: 0x7f09000d
			public const int Theme_Splash = 2131296269;
			
			// aapt resource value: 0x7f090011
			public const int Theme_Transparent = 2131296273;
			
			// aapt resource value: 0x7f09000a
			public const int Widget_Compat_NotificationActionContainer = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int Widget_Compat_NotificationActionText = 2131296267;
			
			// aapt resource value: 0x7f090012
			public const int CustomTheme = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int Theme_AppCompat_Dialog = 2131296275;
			
			// aapt resource value: 0x7f090014
			public const int Theme_AppCompat_Dialog_Alert = 2131296276;
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f050000
			public const int provider_paths = 2131034112;
			
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		public class Styleable {
			
			/// <summary>The styleable AdsAttrs IDs.</summary>
			public static int[] AdsAttrs = new int[] {
				2130771968,
				2130771969,
				2130771970};
			/// <summary>Attribute adSize IDs.</summary>
			public const int AdsAttrs_adSize = 0;
			/// <summary>Attribute adSizes IDs.</summary>
			public const int AdsAttrs_adSizes = 1;
			/// <summary>Attribute adUnitId IDs.</summary>
			public const int AdsAttrs_adUnitId = 2;
			/// <summary>The styleable CustomFonts IDs.</summary>
			public static int[] CustomFonts = new int[] {
				2130771994,
				2130771995,
				2130771996};
			/// <summary>Attribute customFont IDs.</summary>
			public const int CustomFonts_customFont = 0;
			/// <summary>Attribute textSize IDs.</summary>
			public const int CustomFonts_textSize = 1;
			/// <summary>Attribute type IDs.</summary>
			public const int CustomFonts_type = 2;
			/// <summary>The styleable FontFamily IDs.</summary>
			public static int[] FontFamily = new int[] {
				2130771971,
				2130771972,
				2130771973,
				2130771974,
				2130771975,
				2130771976};
			/// <summary>Attribute fontProviderAuthority IDs.</summary>
			public const int FontFamily_fontProviderAuthority = 0;
			/// <summary>Attribute fontProviderCerts IDs.</summary>
			public const int FontFamily_fontProviderCerts = 3;
			/// <summary>Attribute fontProviderFetchStrategy IDs.</summary>
			public const int FontFamily_fontProviderFetchStrategy = 4;
			/// <summary>Attribute fontProviderFetchTimeout IDs.</summary>
			public const int FontFamily_fontProviderFetchTimeout = 5;
			/// <summary>Attribute fontProviderPackage IDs.</summary>
			public const int FontFamily_fontProviderPackage = 1;
			/// <summary>Attribute fontProviderQuery IDs.</summary>
			public const int FontFamily_fontProviderQuery = 2;
			/// <summary>The styleable FontFamilyFont IDs.</summary>
			public static int[] FontFamilyFont = new int[] {
				2130771977,
				2130771978,
				2130771979};
			/// <summary>Attribute font IDs.</summary>
			public const int FontFamilyFont_font = 1;
			/// <summary>Attribute fontStyle IDs.</summary>
			public const int FontFamilyFont_fontStyle = 0;
			/// <summary>Attribute fontWeight IDs.</summary>
			public const int FontFamilyFont_fontWeight = 2;
			/// <summary>The styleable SlidingMenu IDs.</summary>
			public static int[] SlidingMenu = new int[] {
				2130771980,
				2130771981,
				2130771982,
				2130771983,
				2130771984,
				2130771985,
				2130771986,
				2130771987,
				2130771988,
				2130771989,
				2130771990,
				2130771991,
				2130771992,
				2130771993};
			/// <summary>Attribute behindOffset IDs.</summary>
			public const int SlidingMenu_behindOffset = 3;
			/// <summary>Attribute behindScrollScale IDs.</summary>
			public const int SlidingMenu_behindScrollScale = 5;
			/// <summary>Attribute behindWidth IDs.</summary>
			public const int SlidingMenu_behindWidth = 4;
			/// <summary>Attribute fadeDegree IDs.</summary>
			public const int SlidingMenu_fadeDegree = 11;
			/// <summary>Attribute fadeEnabled IDs.</summary>
			public const int SlidingMenu_fadeEnabled = 10;
			/// <summary>Attribute mode IDs.</summary>
			public const int SlidingMenu_mode = 0;
			/// <summary>Attribute selectorDrawable IDs.</summary>
			public const int SlidingMenu_selectorDrawable = 13;
			/// <summary>Attribute selectorEnabled IDs.</summary>
			public const int SlidingMenu_selectorEnabled = 12;
			/// <summary>Attribute shadowDrawable IDs.</summary>
			public const int SlidingMenu_shadowDrawable = 8;
			/// <summary>Attribute shadowWidth IDs.</summary>
			public const int SlidingMenu_shadowWidth = 9;
			/// <summary>Attribute touchModeAbove IDs.</summary>
			public const int SlidingMenu_touchModeAbove = 6;
			/// <summary>Attribute touchModeBehind IDs.</summary>
			public const int SlidingMenu_touchModeBehind = 7;
			/// <summary>Attribute viewAbove IDs.</summary>
			public const int SlidingMenu_viewAbove = 1;
			/// <summary>Attribute viewBehind IDs.</summary>
			public const int SlidingMenu_viewBehind = 2;
			
			static Styleable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
