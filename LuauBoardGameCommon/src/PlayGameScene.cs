/*
 * Runs the main game scene. Its constructor adds the background, board, HUD and menu layers in
 * that order, so later layers draw on top, and then publishes the scene through the static
 * Instance. Background music is loaded and started on a delay, only for the first scene built
 * after the static flag is set. Opening the menu disables touch on the board and HUD; Back closes
 * an open menu and otherwise exits the app.
 */
using CocosDenshion;
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LuauBoardGame.Common
{
    public class PlayGameScene: BaseScene
    {
        /// <summary>
        /// Set at the end of every constructor call, so it refers to the most recently built scene,
        /// even one not yet shown.
        /// </summary>
        public static PlayGameScene Instance { get; private set; }

        public readonly BackroundLayer BackroundLayer = new BackroundLayer();
        public readonly HudLayer HudLayer = new HudLayer();
        public readonly BoardLayer BoardLayer = new BoardLayer();
        public readonly MenuLayer MenuLayer = new MenuLayer();

        /// <summary>
        /// Decides what Back does; only ActivateMenu and DeactivateMenu change it.
        /// </summary>
        bool _isMenuVisible;

        public static bool PreloadAndPlayBackgroundAudio;

        public PlayGameScene(CCWindow window) : base(window)
        {
            Init();
            // Assigned after Init, so Instance never points to a scene without its layers.
            Instance = this;
        }

        void Init()
        {
            AddChild(BackroundLayer);
            AddChild(BoardLayer);
            AddChild(HudLayer);
            AddChild(MenuLayer);

            if (PreloadAndPlayBackgroundAudio)
            {
                // Cleared before scheduling, so scenes built later, as on restart, do not load and
                // start the music again.
                PreloadAndPlayBackgroundAudio = false;
                // Runs once, 5 seconds after the scene starts its scheduler.
                ScheduleOnce(PreloadBackgroundAudio, 5f);
            }
        }

        void PreloadBackgroundAudio(float dt)
        {
            CCTask.RunAsync(Application.Scheduler, () =>
            {
                CCSimpleAudioEngine.SharedEngine.PreloadBackgroundMusic("sounds/backgroundmusic");
                CCSimpleAudioEngine.SharedEngine.BackgroundMusicVolume = 0.1f;
                // The track is preloaded even with sound off, so turning sound on later needs no
                // load. The true argument loops it.
                if(SettingsService.Current.SoundOn)
                    CCSimpleAudioEngine.SharedEngine.PlayBackgroundMusic("sounds/backgroundmusic", true);

            }, null);
        }

        protected override void OnBackButtonPressed()
        {
            if (_isMenuVisible)
            {
                DeactivateMenu();
            }
            else
            {
                Application.Game.Exit();
            }
        }

        public void ActivateMenu()
        {
            // Touch is disabled before the menu appears so taps cannot reach the board or HUD
            // beneath it; DeactivateMenu reverses these steps.
            BoardLayer.DisableTouch();
            HudLayer.DisableTouch();
            MenuLayer.ShowMenu();

            _isMenuVisible = true;
        }

        public void DeactivateMenu()
        {
            MenuLayer.HideMenu();
            HudLayer.EnableTouch();
            BoardLayer.EnableTouch();
            _isMenuVisible = false;
        }
    }
}
