/*
 * Sets up the CocosSharp application at launch and reacts to background and foreground
 * transitions. At launch it publishes the application and window through Common.Static and adds
 * content search paths. It fixes a 320x480 design resolution, chooses hd or ld images and a texel
 * ratio from the window width, and preloads the sound effects. It then loads settings and starts
 * either the splash scene or the game scene. Going to the background pauses the app and saves
 * settings; returning reloads the settings and resumes music only when sound is on.
 */
using CocosDenshion;
using CocosSharp;
using Refit;

namespace LuauBoardGame
{ 
	public class GameAppDelegate : CCApplicationDelegate
	{
        public override void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
		{
			Common.Static.SharedApp = application;
			application.PreferMultiSampling = false;
			application.ContentRootDirectory = "Content";
            application.ContentSearchPaths.Add("animations");
            application.ContentSearchPaths.Add("fonts");
            application.ContentSearchPaths.Add("sounds");

			var size = mainWindow.WindowSizeInPixels;
			var designWidth = 320f;
			var designHeight = 480f;

            Common.Static.SharedWindow = mainWindow;
			CCScene.SetDefaultDesignResolution(designWidth, designHeight, CCSceneResolutionPolicy.Custom);

			// A window wider than 320 pixels, say 640, gets hd images with a texel ratio of 2; a
			// window 320 wide or narrower uses ld images at a ratio of 1.
			if (designWidth < size.Width)
			{
				application.ContentSearchPaths.Add("images/hd");
				CCSprite.DefaultTexelToContentSizeRatio = 2f;
			}
			else
			{                
				application.ContentSearchPaths.Add("images/ld");
				CCSprite.DefaultTexelToContentSizeRatio = 1f;
			}


            // Preloads the effects named 1 through 12 from the sounds folder, since the loop stops
            // before 13.
            for (int i = 1; i < 13; ++i)
            {
				CCSimpleAudioEngine.SharedEngine.PreloadEffect(string.Format("sounds/{0}", i));
            }
            
            // Settings must be loaded before the volume and tutorial checks below, because both
            // read SettingsService.Current.
            Common.SettingsService.Load();
            Common.PlayGameScene.PreloadAndPlayBackgroundAudio = true;
            // When sound is off, effects stay loaded and are silenced by setting the volume to 0.
            CCSimpleAudioEngine.SharedEngine.EffectsVolume = Common.SettingsService.Current.SoundOn ? Common.Constants.EffectsVolume : 0.0f;

            if (!Common.SettingsService.Current.IsTutorialComplete)
            {    
                mainWindow.RunWithScene(Common.Scenes.SplashScene());
            }
            else
            {
                mainWindow.RunWithScene(Common.Scenes.PlayGameScene());
            }
        }

        public override void ApplicationDidEnterBackground(CCApplication application)
        {
            application.Paused = true;
            CCSimpleAudioEngine.SharedEngine.PauseBackgroundMusic();
            Common.SettingsService.Save();
        }
        public override void ApplicationWillEnterForeground(CCApplication application)
        {
                application.Paused = false; 
                // Reloads the settings saved when the app entered the background, so the SoundOn
                // check reads the stored value.
                Common.SettingsService.Load();
            if (Common.SettingsService.Current.SoundOn)
            {
                CCSimpleAudioEngine.SharedEngine.ResumeBackgroundMusic(); 
            }
        }
	}
}
