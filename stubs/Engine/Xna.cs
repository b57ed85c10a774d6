// Stand-in for the Microsoft.Xna.Framework (MonoGame) parts that CocosSharp ships: the game,
// the Android game activity and the game pad's back button.
using System;
using Android.App;
using Android.OS;

namespace Microsoft.Xna.Framework
{
    public class Game
    {
        /// <summary>
        /// The activity that hosts the game; set when it is created.
        /// </summary>
        public static AndroidGameActivity Activity { get; internal set; }

        public event EventHandler<EventArgs> Exiting;

        /// <summary>
        /// Raises Exiting and finishes the hosting activity.
        /// </summary>
        public void Exit()
        {
            Exiting?.Invoke(this, EventArgs.Empty);
            Activity?.Finish();
        }
    }

    public enum PlayerIndex
    {
        One
    }

    /// <summary>
    /// Tells the game when the activity pauses and resumes, and turns the device's back key
    /// into the game pad's back button.
    /// </summary>
    public class AndroidGameActivity : Activity
    {
        public event EventHandler Paused;
        public event EventHandler Resumed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Game.Activity = this;
        }

        protected override void OnPause()
        {
            base.OnPause();
            Paused?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Resumed?.Invoke(this, EventArgs.Empty);
        }

        public override void OnBackPressed()
        {
            Input.GamePad.PressBack();
        }
    }
}

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState
    {
        Released,
        Pressed
    }

    public struct GamePadButtons
    {
        public ButtonState Back { get; internal set; }
    }

    public struct GamePadState
    {
        public GamePadButtons Buttons { get; internal set; }
    }

    /// <summary>
    /// Back reads Pressed for the one frame after the device's back key.
    /// </summary>
    public static class GamePad
    {
        static volatile bool _backPending;
        static bool _backThisFrame;

        public static GamePadState GetState(PlayerIndex playerIndex) => new GamePadState
        {
            Buttons = new GamePadButtons { Back = _backThisFrame ? ButtonState.Pressed : ButtonState.Released }
        };

        internal static void PressBack() => _backPending = true;

        internal static void NextFrame()
        {
            _backThisFrame = _backPending;
            _backPending = false;
        }
    }
}
