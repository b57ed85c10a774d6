/*
 * Polls the first gamepad's Back button once per frame while the scene is running. A press goes to
 * an overridable hook, which does nothing unless a subclass overrides it.
 */
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LuauBoardGame.Common
{
    public class BaseScene: CCScene
    {
        public BaseScene(CCWindow window) : base(window)
        {
            Schedule(dt =>
            {
                if (IsRunning)
                {
                    var gamePad = GamePad.GetState(PlayerIndex.One);
                    // This is polled state, so a held button calls the hook on every frame, not
                    // just once.
                    if (gamePad.Buttons.Back == ButtonState.Pressed)
                    {
                        OnBackButtonPressed();
                    }
                }
            });
        }

        protected virtual void OnBackButtonPressed()
        {
        }
    }
}
