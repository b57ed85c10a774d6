/*
 * Provides the in-game pause menu as a layer whose panel slides down from above the screen.
 * AddedToScene builds a root node parked one screen height up, a 200-wide background column and a
 * vertical menu of restart, sound toggle, help, leaderboard and resume items. It then hides the
 * root and pauses touch listeners. ShowMenu slides the root to the origin and resumes listeners
 * only after the move ends; HideMenu pauses listeners first and hides the root after it slides
 * back up. Menu actions call into PlayGameScene, Scenes, SettingsService and a leaderboard service
 * resolved through Mvx.
 */
using CocosDenshion;
using CocosSharp;
using Cirrious.CrossCore;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;

namespace LuauBoardGame.Common
{
    public class MenuLayer : CCLayerColor
	{
        /// <summary>
        /// Parent of the background and the menu, so moving it slides the whole panel; it is null
        /// until AddedToScene runs, which ShowMenu and HideMenu check for.
        /// </summary>
        CCNode _menuRoot;
        CCNode _menuBackground;
        CCMenu _menu;

        public MenuLayer() : base(null)
		{
		}

        protected override void AddedToScene()
        {
            base.AddedToScene();

            // The root spans the visible bounds and is anchored lower-left at y = MaxY, so it
            // starts entirely above the view; for a 480-high view it sits at y = 480.
            _menuRoot = new CCNode(new CCSize(VisibleBoundsWorldspace.MaxX, VisibleBoundsWorldspace.MaxY));
            _menuRoot.AnchorPoint = CCPoint.AnchorLowerLeft;
            _menuRoot.Position = new CCPoint(0, VisibleBoundsWorldspace.MaxY);

			// A full-height column 200 units wide, anchored at its bottom center and placed at
			// half of MaxX so it is centered horizontally inside the root.
			_menuBackground = new ColorNode(new CCSize(200f, VisibleBoundsWorldspace.MaxY), Theme.MenuBackgroundColor);
            _menuBackground.AnchorPoint = CCPoint.AnchorMiddleBottom;
            _menuBackground.Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, 0);
            _menuRoot.AddChild(_menuBackground);

            CreateMenuButtons();

            AddChild(_menuRoot);
            // Starts hidden with listeners paused, so the off-screen menu takes no touches until
            // ShowMenu is called.
            _menuRoot.Visible = false;
			PauseListeners(true);
        }

		void CreateMenuButtons()
		{
			var resumeButton = new CCMenuItemLabel(new CCLabel(" Resume ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont) 
            {
				Color = Theme.MenuTextColor,
				HorizontalAlignment = CCTextAlignment.Center,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddle
			}, (object obj) => 
            {
				// Resume goes through the game scene's DeactivateMenu and does not hide this layer
				// directly.
				PlayGameScene.Instance.DeactivateMenu();
			});

            var restartLabel = new CCLabel(" Restart ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
			{
				Color = Theme.MenuTextColor,
				HorizontalAlignment = CCTextAlignment.Center,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddle
			};

			var helpButton = new CCMenuItemLabel(new CCLabel(" Help ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont) 
            {
				Color = Theme.MenuTextColor,
				HorizontalAlignment = CCTextAlignment.Center,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddle
			}, (object obj) => 
            {
                Analytics.TrackEvent("Page.Tutorial");
                // Help pushes the first tutorial scene onto the director stack, so popping that
                // scene returns to the game.
                Static.SharedWindow.DefaultDirector.PushScene(Scenes.Tutorial1());
			});

			var leaderboardButton = new CCMenuItemLabel(new CCLabel(" Leaderboard ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont) 
            {
				Color = Theme.MenuTextColor,
				HorizontalAlignment = CCTextAlignment.Center,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddle
			}, (object obj) => 
            {
                Analytics.TrackEvent("Page.Leaderboard");
                OpenLeaderboardUI();
			});

			var restartButton = new CCMenuItemLabel(restartLabel, (object obj) => 
            {
                Analytics.TrackEvent("Event.Restart");
				Scenes.RestartGame();
			});



            CCLabel soundOnLabel = new CCLabel(" Sound:  ON ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle
            };

            CCLabel soundOffLabel = new CCLabel(" Sound: OFF ", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle
            };


            // Neither sound item has a handler of its own; taps go to the toggle built below.
            var soundOn = new CCMenuItemLabel(soundOnLabel, null);
            var soundOff = new CCMenuItemLabel(soundOffLabel, null);


            // The toggle starts on the item listed first, so the label matching the current
            // setting goes first; with sound off, the toggle opens on OFF.
            var soundStates = SettingsService.Current.SoundOn ? new CCMenuItem[] { soundOn, soundOff } : new CCMenuItem[] { soundOff, soundOn };

            var soundToggle = new CCMenuItemToggle ((object obj) => 
            {
                // Flips the stored setting and then applies it. On resumes music and restores the
                // effects volume; off pauses music, stops any playing effects and sets the volume
                // to zero. Either way the change is saved at once.
                SettingsService.Current.SoundOn = !SettingsService.Current.SoundOn;
                if (SettingsService.Current.SoundOn)
                {
                    Analytics.TrackEvent("Setting.SoundOn");
                    CCSimpleAudioEngine.SharedEngine.ResumeBackgroundMusic();
                    CCSimpleAudioEngine.SharedEngine.EffectsVolume = Constants.EffectsVolume;
                }
                else
                {
                    Analytics.TrackEvent("Setting.SoundOff");
                    CCSimpleAudioEngine.SharedEngine.PauseBackgroundMusic();
                    CCSimpleAudioEngine.SharedEngine.StopAllEffects();
                    CCSimpleAudioEngine.SharedEngine.EffectsVolume = 0;
                }
                SettingsService.Save();
			}, soundStates);


			_menu = new CCMenu(restartButton, soundToggle, helpButton, leaderboardButton, resumeButton);

			// Stacks the five items vertically with 30 units of padding in the order passed to
			// CCMenu, so restart is at the top and resume at the bottom.
			_menu.AlignItemsVertically(30);

			_menuRoot.AddChild(_menu);
		}

		public void ShowMenu()
        {
            if (_menuRoot != null)
            {
                _menuRoot.Visible = true;
                // Slides the root to the origin over 0.3 seconds with a rate-5 ease-out, bringing
                // the panel fully into view.
                var moveInActionEnd = new CCMoveTo(0.3f, new CCPoint(0f, 0f));
                _menuRoot.RunAction(new CCSequence(new CCFiniteTimeAction[]{
                    new CCEaseOut(moveInActionEnd, 5.0f),
                    new CCCallFunc(() => 
                    {
                        // Listeners resume only after the slide finishes, so taps made during the
                        // animation are ignored.
                        ResumeListeners(true);
                    })
                }));
            }
            else
            {
                // With no root built yet there is nothing to animate, so only the listeners are
                // resumed.
                ResumeListeners(true);
            }
		}

		public void HideMenu()
        {
			// Listeners are paused before the slide starts, which blocks taps while the panel
			// moves away.
			PauseListeners(true);
            if (_menuRoot != null)
            {
                // Moves back to y = MaxY, the start position set in AddedToScene, using an ease-in
                // of the same duration and rate.
                var moveOutActionEnd = new CCMoveTo(0.3f, new CCPoint(0f, VisibleBoundsWorldspace.MaxY));
                _menuRoot.RunAction(new CCSequence(new CCFiniteTimeAction[]{
                    new CCEaseIn(moveOutActionEnd, 5.0f),
                    new CCCallFunc(() =>
                     {
                        // The root is hidden only after the move completes, so the panel stays
                        // drawn while it slides out.
                        _menuRoot.Visible = false;
                     })
                }));
            }
		}

        void OpenLeaderboardUI()
        {
            // The leaderboard service is resolved from the Mvx container on every tap.
            var leaderboardService = Mvx.Resolve<ILeaderboardService>();
			if (leaderboardService.IsAuthenticated)
			{
				// When already authenticated, the leaderboard scene is pushed at once behind a
				// 0.5-second fade.
				Common.Static.SharedWindow.DefaultDirector.PushScene(new CCTransitionFade(0.5f, Scenes.LeaderboardScene(this.Window)));
			}
			else
			{
				// ContinueWith runs whether Init succeeds or fails, so the leaderboard scene is
				// pushed in either case, back on the game thread.
				leaderboardService.Init().ContinueWith((Task t) => 
				{
					Common.Static.SharedWindow.DefaultDirector.PushScene(new CCTransitionFade(0.5f, Scenes.LeaderboardScene(this.Window)));
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}        
		}
    }
}
