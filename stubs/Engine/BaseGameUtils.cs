// Stand-in for the BaseGameUtils library's Resource class: the static fields that the app's
// Resource.Designer.cs assigns its resource ids to.

namespace BaseGameUtils
{
    public partial class Resource
    {
        public partial class Attribute
        {
            /// <summary>
            /// Every int field here starts at zero and stays zero until the app's
            /// Resource.Designer.cs assigns it, unlike a generated library Resource class, which
            /// gives each field an id in its initializer.
            /// </summary>
            public static int buttonSize;
            public static int circleCrop;
            public static int colorScheme;
            public static int imageAspectRatio;
            public static int imageAspectRatioAdjust;
            public static int scopeUris;
        }

        public partial class Color
        {
            public static int common_action_bar_splitter;
            public static int common_google_signin_btn_text_dark;
            public static int common_google_signin_btn_text_dark_default;
            public static int common_google_signin_btn_text_dark_disabled;
            public static int common_google_signin_btn_text_dark_focused;
            public static int common_google_signin_btn_text_dark_pressed;
            public static int common_google_signin_btn_text_light;
            public static int common_google_signin_btn_text_light_default;
            public static int common_google_signin_btn_text_light_disabled;
            public static int common_google_signin_btn_text_light_focused;
            public static int common_google_signin_btn_text_light_pressed;
            public static int common_plus_signin_btn_text_dark;
            public static int common_plus_signin_btn_text_dark_default;
            public static int common_plus_signin_btn_text_dark_disabled;
            public static int common_plus_signin_btn_text_dark_focused;
            public static int common_plus_signin_btn_text_dark_pressed;
            public static int common_plus_signin_btn_text_light;
            public static int common_plus_signin_btn_text_light_default;
            public static int common_plus_signin_btn_text_light_disabled;
            public static int common_plus_signin_btn_text_light_focused;
            public static int common_plus_signin_btn_text_light_pressed;
        }

        public partial class Drawable
        {
            public static int common_full_open_on_phone;
            public static int common_google_signin_btn_icon_dark;
            public static int common_google_signin_btn_icon_dark_disabled;
            public static int common_google_signin_btn_icon_dark_focused;
            public static int common_google_signin_btn_icon_dark_normal;
            public static int common_google_signin_btn_icon_dark_pressed;
            public static int common_google_signin_btn_icon_light;
            public static int common_google_signin_btn_icon_light_disabled;
            public static int common_google_signin_btn_icon_light_focused;
            public static int common_google_signin_btn_icon_light_normal;
            public static int common_google_signin_btn_icon_light_pressed;
            public static int common_google_signin_btn_text_dark;
            public static int common_google_signin_btn_text_dark_disabled;
            public static int common_google_signin_btn_text_dark_focused;
            public static int common_google_signin_btn_text_dark_normal;
            public static int common_google_signin_btn_text_dark_pressed;
            public static int common_google_signin_btn_text_light;
            public static int common_google_signin_btn_text_light_disabled;
            public static int common_google_signin_btn_text_light_focused;
            public static int common_google_signin_btn_text_light_normal;
            public static int common_google_signin_btn_text_light_pressed;
            public static int common_ic_googleplayservices;
            public static int common_plus_signin_btn_icon_dark;
            public static int common_plus_signin_btn_icon_dark_disabled;
            public static int common_plus_signin_btn_icon_dark_focused;
            public static int common_plus_signin_btn_icon_dark_normal;
            public static int common_plus_signin_btn_icon_dark_pressed;
            public static int common_plus_signin_btn_icon_light;
            public static int common_plus_signin_btn_icon_light_disabled;
            public static int common_plus_signin_btn_icon_light_focused;
            public static int common_plus_signin_btn_icon_light_normal;
            public static int common_plus_signin_btn_icon_light_pressed;
            public static int common_plus_signin_btn_text_dark;
            public static int common_plus_signin_btn_text_dark_disabled;
            public static int common_plus_signin_btn_text_dark_focused;
            public static int common_plus_signin_btn_text_dark_normal;
            public static int common_plus_signin_btn_text_dark_pressed;
            public static int common_plus_signin_btn_text_light;
            public static int common_plus_signin_btn_text_light_disabled;
            public static int common_plus_signin_btn_text_light_focused;
            public static int common_plus_signin_btn_text_light_normal;
            public static int common_plus_signin_btn_text_light_pressed;
            public static int ic_plusone_medium_off_client;
            public static int ic_plusone_small_off_client;
            public static int ic_plusone_standard_off_client;
            public static int ic_plusone_tall_off_client;
        }

        public partial class Id
        {
            public static int adjust_height;
            public static int adjust_width;
            public static int auto;
            public static int dark;
            public static int icon_only;
            public static int light;
            public static int none;
            public static int standard;
            public static int wide;
        }

        public partial class Integer
        {
            public static int google_play_services_version;
        }

        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
            public static int auth_google_play_services_client_facebook_display_name;
            public static int auth_google_play_services_client_google_display_name;
            public static int common_google_play_services_api_unavailable_text;
            public static int common_google_play_services_enable_button;
            public static int common_google_play_services_enable_text;
            public static int common_google_play_services_enable_title;
            public static int common_google_play_services_install_button;
            public static int common_google_play_services_install_text_phone;
            public static int common_google_play_services_install_text_tablet;
            public static int common_google_play_services_install_title;
            public static int common_google_play_services_invalid_account_text;
            public static int common_google_play_services_invalid_account_title;
            public static int common_google_play_services_network_error_text;
            public static int common_google_play_services_network_error_title;
            public static int common_google_play_services_notification_ticker;
            public static int common_google_play_services_restricted_profile_text;
            public static int common_google_play_services_restricted_profile_title;
            public static int common_google_play_services_sign_in_failed_text;
            public static int common_google_play_services_sign_in_failed_title;
            public static int common_google_play_services_unknown_issue;
            public static int common_google_play_services_unsupported_text;
            public static int common_google_play_services_unsupported_title;
            public static int common_google_play_services_update_button;
            public static int common_google_play_services_update_text;
            public static int common_google_play_services_update_title;
            public static int common_google_play_services_updating_text;
            public static int common_google_play_services_updating_title;
            public static int common_google_play_services_wear_update_text;
            public static int common_open_on_phone;
            public static int common_signin_button_text;
            public static int common_signin_button_text_long;
            public static int gamehelper_app_misconfigured;
            public static int gamehelper_license_failed;
            public static int gamehelper_sign_in_failed;
            public static int gamehelper_unknown_error;
        }

        public partial class Styleable
        {
            /// <summary>
            /// This array and SignInButton start null here until the app assigns them; a generated
            /// Resource class fills each styleable array with its attribute ids from the start.
            /// </summary>
            public static int[] LoadingImageView;
            public static int LoadingImageView_circleCrop;
            public static int LoadingImageView_imageAspectRatio;
            public static int LoadingImageView_imageAspectRatioAdjust;
            public static int[] SignInButton;
            public static int SignInButton_buttonSize;
            public static int SignInButton_colorScheme;
            public static int SignInButton_scopeUris;
        }
    }
}
