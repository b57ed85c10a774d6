/*
 * Starts the Android app. OnCreate starts App Center analytics and crash reporting, then sets up
 * the IoC container and registers the lifecycle tracker and leaderboard service as singletons.
 * Next it builds the CocosSharp application with GameAppDelegate, shows its view and starts the
 * game. Init then resolves the leaderboard service and awaits its Init, so it depends on the
 * registration done earlier in OnCreate.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using CocosSharp;
using Microsoft.Xna.Framework;
using LuauBoardGame.Common;
using LuauBoardGame.Android;
using Cirrious.CrossCore;
using Cirrious.CrossCore.IoC;

namespace LuauBoardGame
{
    /// <summary>
    /// Sets this as the portrait-only launcher activity. Listing orientation, screen size and
    /// keyboard changes stops Android from recreating the activity on those changes, so the running
    /// game keeps its state.
    /// </summary>
    [Activity(Label = "Luau"
			, Name="com.altanix.luau.main"
              , AlwaysRetainTaskState = true
              , ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait
              , Theme = "@android:style/Theme.NoTitleBar"
              , MainLauncher = true
              , ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class MainActivity : AndroidGameActivity
    {
        CCApplication _gameApplication;
		const int RC_LEADERBOARD = 9002;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

			AppCenter.Start("YOUR_APP_CENTER_SECRET", typeof(Analytics), typeof(Crashes));

			// The container has to exist before the RegisterSingleton calls below, and those calls
			// have to come before Init resolves the leaderboard service.
			MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<ILifecycleTracker>(new AndroidLifecycleTracker(this));
			Mvx.RegisterSingleton<ILeaderboardService>(new LeaderboardService());

            _gameApplication = new CocosSharp.CCApplication(true);

            _gameApplication.ApplicationDelegate = new GameAppDelegate();

            SetContentView(_gameApplication.AndroidContentView);

			_gameApplication.Game.Exiting+= (sender, e) =>
			{
			};
			
			_gameApplication.StartGame();

			// The game has loaded the settings by now, so the player set up here is kept.
			Init();
        }

		/// <summary>
		/// Resolves the service registered in OnCreate, so call this only once OnCreate has registered it.
		/// </summary>
		public async Task Init()
		{
			await Mvx.Resolve<ILeaderboardService>().Init();
		}    
	}
}
