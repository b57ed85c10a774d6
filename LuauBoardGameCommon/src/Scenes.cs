/*
 * Builds each scene and holds the restart path. RestartGame marks the saved game invalid and saves
 * it, fades to a new play scene, and rewinds the music if sound is on. The game-over and
 * leaderboard scenes both use GameOverScene with a fresh background layer under their content.
 * WindowHelper turns text into a one-item tappable menu; the restart variant calls RestartGame.
 */
using System;
using CocosDenshion;
using CocosSharp;

namespace LuauBoardGame.Common
{
    public static class Scenes
    {
        public static CCScene PlayGameScene()
        {
            // Returns a new scene on each call, and its constructor also replaces
            // PlayGameScene.Instance.
            return new PlayGameScene(Static.SharedWindow);
        }

        public static CCScene CongratsScene(CCWindow window)
        {
            var scene = new GameOverScene(window);
            scene.AddChild(new BackroundLayer());
            scene.AddChild(new CongratulationsLayer());
            return scene;
        }

        public static CCScene LeaderboardScene(CCWindow window)
        {
            var scene = new GameOverScene(window);
            scene.AddChild(new BackroundLayer());
            scene.AddChild(new LeaderboardLayer());
            return scene;
        }

        public static void RestartGame()
        {
            // The flag is stored before the scene switch, so the saved settings already reflect
            // the restart even if the app closes right after. Save writes every setting, not just
            // this flag.
            SettingsService.Current.GameState.IsValid = false;
            SettingsService.Save();

            // Fades over 0.5 seconds into a brand-new play scene.
            Static.SharedWindow.DefaultDirector.ReplaceScene(new CCTransitionFade(0.5f, PlayGameScene()));

            if (SettingsService.Current.SoundOn)
            {
                // Rewinding and then resuming restarts the track from its beginning; with sound
                // off, the music is left alone.
                CCSimpleAudioEngine.SharedEngine.RewindBackgroundMusic();
                CCSimpleAudioEngine.SharedEngine.ResumeBackgroundMusic();
            }
        }

        public static CCScene SplashScene()
        {
            var scene = new CCScene(Static.SharedWindow);
            scene.AddChild(new SplashLayer());
            return scene;
        }

        public static CCScene Tutorial1()
        {
            // Each tutorial step is the same generic scene with a different layer type.
            return new TutorialScene<TutorialLayer1>(Static.SharedWindow);
        }

        public static CCScene Tutorial2()
        {
            return new TutorialScene<TutorialLayer2>(Static.SharedWindow);
        }

        public static CCScene Tutorial3()
        {
            return new TutorialScene<TutorialLayer3>(Static.SharedWindow);
        }

        public static CCScene Tutorial4()
        {
            return new TutorialScene<TutorialLayer4>(Static.SharedWindow);
        }
    }

    public static class WindowHelper
    {
        public static CCMenu CreateRestartButton(this CCWindow source, string title = " Restart ")
        {
            var label = new CCLabel(title, "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle
            };

            // Each tap runs RestartGame.
            var restartGame = new CCMenuItemLabel(label, obj => { Scenes.RestartGame(); });
            return new CCMenu(restartGame);
        }

        public static CCMenu CreateButton(this CCWindow source, string text, Action callback, CCColor3B color3B)
        {
            var label = new CCLabel(text, "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Color = color3B,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle
            };

            // With a null callback, tapping the button does nothing.
            var button = new CCMenuItemLabel(label, obj => { callback?.Invoke(); });
            return new CCMenu(button);
        }
    }
}
