#pragma warning disable 1591

namespace LuauBoardGame.Android {
	
	
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

		public static void UpdateIdValues ()
		{
			global::BaseGameUtils.Resource.Attribute.buttonSize = global::LuauBoardGame.Android.Resource.Attribute.buttonSize;
			global::BaseGameUtils.Resource.Attribute.circleCrop = global::LuauBoardGame.Android.Resource.Attribute.circleCrop;
			global::BaseGameUtils.Resource.Attribute.colorScheme = global::LuauBoardGame.Android.Resource.Attribute.colorScheme;
			global::BaseGameUtils.Resource.Attribute.imageAspectRatio = global::LuauBoardGame.Android.Resource.Attribute.imageAspectRatio;
			global::BaseGameUtils.Resource.Attribute.imageAspectRatioAdjust = global::LuauBoardGame.Android.Resource.Attribute.imageAspectRatioAdjust;
			global::BaseGameUtils.Resource.Attribute.scopeUris = global::LuauBoardGame.Android.Resource.Attribute.scopeUris;
			global::BaseGameUtils.Resource.Color.common_action_bar_splitter = global::LuauBoardGame.Android.Resource.Color.common_action_bar_splitter;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_dark = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_dark;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_dark_default = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_dark_default;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_dark_disabled = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_dark_disabled;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_dark_focused = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_dark_focused;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_dark_pressed = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_dark_pressed;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_light = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_light;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_light_default = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_light_default;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_light_disabled = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_light_disabled;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_light_focused = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_light_focused;
			global::BaseGameUtils.Resource.Color.common_google_signin_btn_text_light_pressed = global::LuauBoardGame.Android.Resource.Color.common_google_signin_btn_text_light_pressed;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_dark = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_dark;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_dark_default = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_dark_default;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_dark_disabled = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_dark_disabled;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_dark_focused = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_dark_focused;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_dark_pressed = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_dark_pressed;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_light = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_light;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_light_default = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_light_default;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_light_disabled = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_light_disabled;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_light_focused = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_light_focused;
			global::BaseGameUtils.Resource.Color.common_plus_signin_btn_text_light_pressed = global::LuauBoardGame.Android.Resource.Color.common_plus_signin_btn_text_light_pressed;
			global::BaseGameUtils.Resource.Drawable.common_full_open_on_phone = global::LuauBoardGame.Android.Resource.Drawable.common_full_open_on_phone;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_dark = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_dark;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_dark_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_dark_disabled;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_dark_focused = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_dark_focused;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_dark_normal = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_dark_normal;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_dark_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_dark_pressed;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_light = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_light;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_light_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_light_disabled;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_light_focused = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_light_focused;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_light_normal = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_light_normal;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_icon_light_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_icon_light_pressed;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_dark = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_dark;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_dark_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_dark_disabled;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_dark_focused = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_dark_focused;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_dark_normal = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_dark_normal;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_dark_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_dark_pressed;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_light = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_light;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_light_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_light_disabled;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_light_focused = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_light_focused;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_light_normal = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_light_normal;
			global::BaseGameUtils.Resource.Drawable.common_google_signin_btn_text_light_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_google_signin_btn_text_light_pressed;
			global::BaseGameUtils.Resource.Drawable.common_ic_googleplayservices = global::LuauBoardGame.Android.Resource.Drawable.common_ic_googleplayservices;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_dark = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_dark;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_dark_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_dark_disabled;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_dark_focused = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_dark_focused;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_dark_normal = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_dark_normal;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_dark_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_dark_pressed;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_light = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_light;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_light_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_light_disabled;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_light_focused = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_light_focused;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_light_normal = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_light_normal;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_icon_light_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_icon_light_pressed;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_dark = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_dark;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_dark_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_dark_disabled;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_dark_focused = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_dark_focused;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_dark_normal = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_dark_normal;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_dark_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_dark_pressed;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_light = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_light;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_light_disabled = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_light_disabled;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_light_focused = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_light_focused;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_light_normal = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_light_normal;
			global::BaseGameUtils.Resource.Drawable.common_plus_signin_btn_text_light_pressed = global::LuauBoardGame.Android.Resource.Drawable.common_plus_signin_btn_text_light_pressed;
			global::BaseGameUtils.Resource.Drawable.ic_plusone_medium_off_client = global::LuauBoardGame.Android.Resource.Drawable.ic_plusone_medium_off_client;
			global::BaseGameUtils.Resource.Drawable.ic_plusone_small_off_client = global::LuauBoardGame.Android.Resource.Drawable.ic_plusone_small_off_client;
			global::BaseGameUtils.Resource.Drawable.ic_plusone_standard_off_client = global::LuauBoardGame.Android.Resource.Drawable.ic_plusone_standard_off_client;
			global::BaseGameUtils.Resource.Drawable.ic_plusone_tall_off_client = global::LuauBoardGame.Android.Resource.Drawable.ic_plusone_tall_off_client;
			global::BaseGameUtils.Resource.Id.adjust_height = global::LuauBoardGame.Android.Resource.Id.adjust_height;
			global::BaseGameUtils.Resource.Id.adjust_width = global::LuauBoardGame.Android.Resource.Id.adjust_width;
			global::BaseGameUtils.Resource.Id.auto = global::LuauBoardGame.Android.Resource.Id.auto;
			global::BaseGameUtils.Resource.Id.dark = global::LuauBoardGame.Android.Resource.Id.dark;
			global::BaseGameUtils.Resource.Id.icon_only = global::LuauBoardGame.Android.Resource.Id.icon_only;
			global::BaseGameUtils.Resource.Id.light = global::LuauBoardGame.Android.Resource.Id.light;
			global::BaseGameUtils.Resource.Id.none = global::LuauBoardGame.Android.Resource.Id.none;
			global::BaseGameUtils.Resource.Id.standard = global::LuauBoardGame.Android.Resource.Id.standard;
			global::BaseGameUtils.Resource.Id.wide = global::LuauBoardGame.Android.Resource.Id.wide;
			global::BaseGameUtils.Resource.Integer.google_play_services_version = global::LuauBoardGame.Android.Resource.Integer.google_play_services_version;
			global::BaseGameUtils.Resource.String.ApplicationName = global::LuauBoardGame.Android.Resource.String.ApplicationName;
			global::BaseGameUtils.Resource.String.Hello = global::LuauBoardGame.Android.Resource.String.Hello;
			global::BaseGameUtils.Resource.String.auth_google_play_services_client_facebook_display_name = global::LuauBoardGame.Android.Resource.String.auth_google_play_services_client_facebook_display_name;
			global::BaseGameUtils.Resource.String.auth_google_play_services_client_google_display_name = global::LuauBoardGame.Android.Resource.String.auth_google_play_services_client_google_display_name;
			global::BaseGameUtils.Resource.String.common_google_play_services_api_unavailable_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_api_unavailable_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_enable_button = global::LuauBoardGame.Android.Resource.String.common_google_play_services_enable_button;
			global::BaseGameUtils.Resource.String.common_google_play_services_enable_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_enable_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_enable_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_enable_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_install_button = global::LuauBoardGame.Android.Resource.String.common_google_play_services_install_button;
			global::BaseGameUtils.Resource.String.common_google_play_services_install_text_phone = global::LuauBoardGame.Android.Resource.String.common_google_play_services_install_text_phone;
			global::BaseGameUtils.Resource.String.common_google_play_services_install_text_tablet = global::LuauBoardGame.Android.Resource.String.common_google_play_services_install_text_tablet;
			global::BaseGameUtils.Resource.String.common_google_play_services_install_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_install_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_invalid_account_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_invalid_account_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_invalid_account_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_invalid_account_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_network_error_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_network_error_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_network_error_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_network_error_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_notification_ticker = global::LuauBoardGame.Android.Resource.String.common_google_play_services_notification_ticker;
			global::BaseGameUtils.Resource.String.common_google_play_services_restricted_profile_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_restricted_profile_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_restricted_profile_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_restricted_profile_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_sign_in_failed_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_sign_in_failed_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_sign_in_failed_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_sign_in_failed_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_unknown_issue = global::LuauBoardGame.Android.Resource.String.common_google_play_services_unknown_issue;
			global::BaseGameUtils.Resource.String.common_google_play_services_unsupported_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_unsupported_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_unsupported_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_unsupported_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_update_button = global::LuauBoardGame.Android.Resource.String.common_google_play_services_update_button;
			global::BaseGameUtils.Resource.String.common_google_play_services_update_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_update_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_update_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_update_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_updating_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_updating_text;
			global::BaseGameUtils.Resource.String.common_google_play_services_updating_title = global::LuauBoardGame.Android.Resource.String.common_google_play_services_updating_title;
			global::BaseGameUtils.Resource.String.common_google_play_services_wear_update_text = global::LuauBoardGame.Android.Resource.String.common_google_play_services_wear_update_text;
			global::BaseGameUtils.Resource.String.common_open_on_phone = global::LuauBoardGame.Android.Resource.String.common_open_on_phone;
			global::BaseGameUtils.Resource.String.common_signin_button_text = global::LuauBoardGame.Android.Resource.String.common_signin_button_text;
			global::BaseGameUtils.Resource.String.common_signin_button_text_long = global::LuauBoardGame.Android.Resource.String.common_signin_button_text_long;
			global::BaseGameUtils.Resource.String.gamehelper_app_misconfigured = global::LuauBoardGame.Android.Resource.String.gamehelper_app_misconfigured;
			global::BaseGameUtils.Resource.String.gamehelper_license_failed = global::LuauBoardGame.Android.Resource.String.gamehelper_license_failed;
			global::BaseGameUtils.Resource.String.gamehelper_sign_in_failed = global::LuauBoardGame.Android.Resource.String.gamehelper_sign_in_failed;
			global::BaseGameUtils.Resource.String.gamehelper_unknown_error = global::LuauBoardGame.Android.Resource.String.gamehelper_unknown_error;
			global::BaseGameUtils.Resource.Styleable.LoadingImageView = global::LuauBoardGame.Android.Resource.Styleable.LoadingImageView;
			global::BaseGameUtils.Resource.Styleable.LoadingImageView_circleCrop = global::LuauBoardGame.Android.Resource.Styleable.LoadingImageView_circleCrop;
			global::BaseGameUtils.Resource.Styleable.LoadingImageView_imageAspectRatio = global::LuauBoardGame.Android.Resource.Styleable.LoadingImageView_imageAspectRatio;
			global::BaseGameUtils.Resource.Styleable.LoadingImageView_imageAspectRatioAdjust = global::LuauBoardGame.Android.Resource.Styleable.LoadingImageView_imageAspectRatioAdjust;
			global::BaseGameUtils.Resource.Styleable.SignInButton = global::LuauBoardGame.Android.Resource.Styleable.SignInButton;
			global::BaseGameUtils.Resource.Styleable.SignInButton_buttonSize = global::LuauBoardGame.Android.Resource.Styleable.SignInButton_buttonSize;
			global::BaseGameUtils.Resource.Styleable.SignInButton_colorScheme = global::LuauBoardGame.Android.Resource.Styleable.SignInButton_colorScheme;
			global::BaseGameUtils.Resource.Styleable.SignInButton_scopeUris = global::LuauBoardGame.Android.Resource.Styleable.SignInButton_scopeUris;
		}
		
        public Resource() {
        }
        
        public partial class Attribute {
            
            // aapt resource value: 0x7f010000
            public const int buttonSize = 2130771968;
            
            // aapt resource value: 0x7f010005
            public const int circleCrop = 2130771973;
            
            // aapt resource value: 0x7f010001
            public const int colorScheme = 2130771969;
            
            // aapt resource value: 0x7f010004
            public const int imageAspectRatio = 2130771972;
            
            // aapt resource value: 0x7f010003
            public const int imageAspectRatioAdjust = 2130771971;
            
            // aapt resource value: 0x7f010002
            public const int scopeUris = 2130771970;
            
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute() {
            }
        }
        
        public partial class Color {
            
            // aapt resource value: 0x7f030008
            public const int common_action_bar_splitter = 2130903048;
            
            // aapt resource value: 0x7f030011
            public const int common_google_signin_btn_text_dark = 2130903057;
            
            // aapt resource value: 0x7f030009
            public const int common_google_signin_btn_text_dark_default = 2130903049;
            
            // aapt resource value: 0x7f03000b
            public const int common_google_signin_btn_text_dark_disabled = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public const int common_google_signin_btn_text_dark_focused = 2130903052;
            
            // aapt resource value: 0x7f03000a
            public const int common_google_signin_btn_text_dark_pressed = 2130903050;
            
            // aapt resource value: 0x7f030012
            public const int common_google_signin_btn_text_light = 2130903058;
            
            // aapt resource value: 0x7f03000d
            public const int common_google_signin_btn_text_light_default = 2130903053;
            
            // aapt resource value: 0x7f03000f
            public const int common_google_signin_btn_text_light_disabled = 2130903055;
            
            // aapt resource value: 0x7f030010
            public const int common_google_signin_btn_text_light_focused = 2130903056;
            
            // aapt resource value: 0x7f03000e
            public const int common_google_signin_btn_text_light_pressed = 2130903054;
            
            // aapt resource value: 0x7f030013
            public const int common_plus_signin_btn_text_dark = 2130903059;
            
            // aapt resource value: 0x7f030000
            public const int common_plus_signin_btn_text_dark_default = 2130903040;
            
            // aapt resource value: 0x7f030002
            public const int common_plus_signin_btn_text_dark_disabled = 2130903042;
            
            // aapt resource value: 0x7f030003
            public const int common_plus_signin_btn_text_dark_focused = 2130903043;
            
            // aapt resource value: 0x7f030001
            public const int common_plus_signin_btn_text_dark_pressed = 2130903041;
            
            // aapt resource value: 0x7f030014
            public const int common_plus_signin_btn_text_light = 2130903060;
            
            // aapt resource value: 0x7f030004
            public const int common_plus_signin_btn_text_light_default = 2130903044;
            
            // aapt resource value: 0x7f030006
            public const int common_plus_signin_btn_text_light_disabled = 2130903046;
            
            // aapt resource value: 0x7f030007
            public const int common_plus_signin_btn_text_light_focused = 2130903047;
            
            // aapt resource value: 0x7f030005
            public const int common_plus_signin_btn_text_light_pressed = 2130903045;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f020000
            public const int common_full_open_on_phone = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int common_google_signin_btn_icon_dark = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int common_google_signin_btn_icon_dark_disabled = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int common_google_signin_btn_icon_dark_focused = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int common_google_signin_btn_icon_dark_normal = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int common_google_signin_btn_icon_dark_pressed = 2130837509;
            
            // aapt resource value: 0x7f020006
            public const int common_google_signin_btn_icon_light = 2130837510;
            
            // aapt resource value: 0x7f020007
            public const int common_google_signin_btn_icon_light_disabled = 2130837511;
            
            // aapt resource value: 0x7f020008
            public const int common_google_signin_btn_icon_light_focused = 2130837512;
            
            // aapt resource value: 0x7f020009
            public const int common_google_signin_btn_icon_light_normal = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public const int common_google_signin_btn_icon_light_pressed = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public const int common_google_signin_btn_text_dark = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public const int common_google_signin_btn_text_dark_disabled = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public const int common_google_signin_btn_text_dark_focused = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public const int common_google_signin_btn_text_dark_normal = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public const int common_google_signin_btn_text_dark_pressed = 2130837519;
            
            // aapt resource value: 0x7f020010
            public const int common_google_signin_btn_text_light = 2130837520;
            
            // aapt resource value: 0x7f020011
            public const int common_google_signin_btn_text_light_disabled = 2130837521;
            
            // aapt resource value: 0x7f020012
            public const int common_google_signin_btn_text_light_focused = 2130837522;
            
            // aapt resource value: 0x7f020013
            public const int common_google_signin_btn_text_light_normal = 2130837523;
            
            // aapt resource value: 0x7f020014
            public const int common_google_signin_btn_text_light_pressed = 2130837524;
            
            // aapt resource value: 0x7f020015
            public const int common_ic_googleplayservices = 2130837525;
            
            // aapt resource value: 0x7f020016
            public const int common_plus_signin_btn_icon_dark = 2130837526;
            
            // aapt resource value: 0x7f020017
            public const int common_plus_signin_btn_icon_dark_disabled = 2130837527;
            
            // aapt resource value: 0x7f020018
            public const int common_plus_signin_btn_icon_dark_focused = 2130837528;
            
            // aapt resource value: 0x7f020019
            public const int common_plus_signin_btn_icon_dark_normal = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public const int common_plus_signin_btn_icon_dark_pressed = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public const int common_plus_signin_btn_icon_light = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public const int common_plus_signin_btn_icon_light_disabled = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public const int common_plus_signin_btn_icon_light_focused = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public const int common_plus_signin_btn_icon_light_normal = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public const int common_plus_signin_btn_icon_light_pressed = 2130837535;
            
            // aapt resource value: 0x7f020020
            public const int common_plus_signin_btn_text_dark = 2130837536;
            
            // aapt resource value: 0x7f020021
            public const int common_plus_signin_btn_text_dark_disabled = 2130837537;
            
            // aapt resource value: 0x7f020022
            public const int common_plus_signin_btn_text_dark_focused = 2130837538;
            
            // aapt resource value: 0x7f020023
            public const int common_plus_signin_btn_text_dark_normal = 2130837539;
            
            // aapt resource value: 0x7f020024
            public const int common_plus_signin_btn_text_dark_pressed = 2130837540;
            
            // aapt resource value: 0x7f020025
            public const int common_plus_signin_btn_text_light = 2130837541;
            
            // aapt resource value: 0x7f020026
            public const int common_plus_signin_btn_text_light_disabled = 2130837542;
            
            // aapt resource value: 0x7f020027
            public const int common_plus_signin_btn_text_light_focused = 2130837543;
            
            // aapt resource value: 0x7f020028
            public const int common_plus_signin_btn_text_light_normal = 2130837544;
            
            // aapt resource value: 0x7f020029
            public const int common_plus_signin_btn_text_light_pressed = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public const int ic_launcher = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public const int ic_plusone_medium_off_client = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public const int ic_plusone_small_off_client = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public const int ic_plusone_standard_off_client = 2130837549;
            
            // aapt resource value: 0x7f02002e
            public const int ic_plusone_tall_off_client = 2130837550;
            
            static Drawable() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            
            // aapt resource value: 0x7f070006
            public const int adjust_height = 2131165190;
            
            // aapt resource value: 0x7f070007
            public const int adjust_width = 2131165191;
            
            // aapt resource value: 0x7f070003
            public const int auto = 2131165187;
            
            // aapt resource value: 0x7f070004
            public const int dark = 2131165188;
            
            // aapt resource value: 0x7f070000
            public const int icon_only = 2131165184;
            
            // aapt resource value: 0x7f070005
            public const int light = 2131165189;
            
            // aapt resource value: 0x7f070008
            public const int none = 2131165192;
            
            // aapt resource value: 0x7f070001
            public const int standard = 2131165185;
            
            // aapt resource value: 0x7f070002
            public const int wide = 2131165186;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Integer {
            
            // aapt resource value: 0x7f050000
            public const int google_play_services_version = 2131034112;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class String {
            
            // aapt resource value: 0x7f040024
            public const int ApplicationName = 2130968612;
            
            // aapt resource value: 0x7f040023
            public const int Hello = 2130968611;
            
            // aapt resource value: 0x7f040025
            public const int app_id = 2130968613;
            
            // aapt resource value: 0x7f040026
            public const int app_name = 2130968614;
            
            // aapt resource value: 0x7f04001d
            public const int auth_google_play_services_client_facebook_display_name = 2130968605;
            
            // aapt resource value: 0x7f04001c
            public const int auth_google_play_services_client_google_display_name = 2130968604;
            
            // aapt resource value: 0x7f040015
            public const int common_google_play_services_api_unavailable_text = 2130968597;
            
            // aapt resource value: 0x7f040007
            public const int common_google_play_services_enable_button = 2130968583;
            
            // aapt resource value: 0x7f040006
            public const int common_google_play_services_enable_text = 2130968582;
            
            // aapt resource value: 0x7f040005
            public const int common_google_play_services_enable_title = 2130968581;
            
            // aapt resource value: 0x7f040004
            public const int common_google_play_services_install_button = 2130968580;
            
            // aapt resource value: 0x7f040002
            public const int common_google_play_services_install_text_phone = 2130968578;
            
            // aapt resource value: 0x7f040003
            public const int common_google_play_services_install_text_tablet = 2130968579;
            
            // aapt resource value: 0x7f040001
            public const int common_google_play_services_install_title = 2130968577;
            
            // aapt resource value: 0x7f040010
            public const int common_google_play_services_invalid_account_text = 2130968592;
            
            // aapt resource value: 0x7f04000f
            public const int common_google_play_services_invalid_account_title = 2130968591;
            
            // aapt resource value: 0x7f04000e
            public const int common_google_play_services_network_error_text = 2130968590;
            
            // aapt resource value: 0x7f04000d
            public const int common_google_play_services_network_error_title = 2130968589;
            
            // aapt resource value: 0x7f040000
            public const int common_google_play_services_notification_ticker = 2130968576;
            
            // aapt resource value: 0x7f040019
            public const int common_google_play_services_restricted_profile_text = 2130968601;
            
            // aapt resource value: 0x7f040018
            public const int common_google_play_services_restricted_profile_title = 2130968600;
            
            // aapt resource value: 0x7f040017
            public const int common_google_play_services_sign_in_failed_text = 2130968599;
            
            // aapt resource value: 0x7f040016
            public const int common_google_play_services_sign_in_failed_title = 2130968598;
            
            // aapt resource value: 0x7f04001e
            public const int common_google_play_services_unknown_issue = 2130968606;
            
            // aapt resource value: 0x7f040012
            public const int common_google_play_services_unsupported_text = 2130968594;
            
            // aapt resource value: 0x7f040011
            public const int common_google_play_services_unsupported_title = 2130968593;
            
            // aapt resource value: 0x7f040013
            public const int common_google_play_services_update_button = 2130968595;
            
            // aapt resource value: 0x7f040009
            public const int common_google_play_services_update_text = 2130968585;
            
            // aapt resource value: 0x7f040008
            public const int common_google_play_services_update_title = 2130968584;
            
            // aapt resource value: 0x7f04000c
            public const int common_google_play_services_updating_text = 2130968588;
            
            // aapt resource value: 0x7f04000b
            public const int common_google_play_services_updating_title = 2130968587;
            
            // aapt resource value: 0x7f04000a
            public const int common_google_play_services_wear_update_text = 2130968586;
            
            // aapt resource value: 0x7f040014
            public const int common_open_on_phone = 2130968596;
            
            // aapt resource value: 0x7f04001a
            public const int common_signin_button_text = 2130968602;
            
            // aapt resource value: 0x7f04001b
            public const int common_signin_button_text_long = 2130968603;
            
            // aapt resource value: 0x7f040020
            public const int gamehelper_app_misconfigured = 2130968608;
            
            // aapt resource value: 0x7f040021
            public const int gamehelper_license_failed = 2130968609;
            
            // aapt resource value: 0x7f04001f
            public const int gamehelper_sign_in_failed = 2130968607;
            
            // aapt resource value: 0x7f040022
            public const int gamehelper_unknown_error = 2130968610;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
        
        public partial class Style {
            
            // aapt resource value: 0x7f060000
            public const int AppBaseTheme = 2131099648;
            
            // aapt resource value: 0x7f060001
            public const int AppTheme = 2131099649;
            
            // aapt resource value: 0x7f060008
            public const int Button = 2131099656;
            
            // aapt resource value: 0x7f060007
            public const int MainDisplay = 2131099655;
            
            // aapt resource value: 0x7f060002
            public const int MainLayout = 2131099650;
            
            // aapt resource value: 0x7f060004
            public const int SignInButton = 2131099652;
            
            // aapt resource value: 0x7f060003
            public const int SignInOutBar = 2131099651;
            
            // aapt resource value: 0x7f060006
            public const int SignInOutBarBlurb = 2131099654;
            
            // aapt resource value: 0x7f060005
            public const int SignOutButton = 2131099653;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
        
        public partial class Styleable {
            
            // aapt resource value: { 7f010003,7f010004,7f010005 }
            public static int[] LoadingImageView;
            
            // aapt resource value: 2
            public const int LoadingImageView_circleCrop = 2;
            
            // aapt resource value: 1
            public const int LoadingImageView_imageAspectRatio = 1;
            
            // aapt resource value: 0
            public const int LoadingImageView_imageAspectRatioAdjust = 0;
            
            // aapt resource value: { 7f010000,7f010001,7f010002 }
            public static int[] SignInButton;
            
            // aapt resource value: 0
            public const int SignInButton_buttonSize = 0;
            
            // aapt resource value: 1
            public const int SignInButton_colorScheme = 1;
            
            // aapt resource value: 2
            public const int SignInButton_scopeUris = 2;
            
            static Styleable() {
                global::LuauBoardGame.Android.Resource.Styleable.LoadingImageView = new int[] {
                        2130771971,
                        2130771972,
                        2130771973};
                global::LuauBoardGame.Android.Resource.Styleable.SignInButton = new int[] {
                        2130771968,
                        2130771969,
                        2130771970};
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable() {
            }
        }
    }
}
#pragma warning restore 1591
