/*
 * Implements ILifecycleTracker for Android by keeping the game activity it is given; its exit
 * callback has an empty body.
 */
using Android.App;
using CocosSharp;
using Microsoft.Xna.Framework;
using LuauBoardGame.Common;

namespace LuauBoardGame.Android
{
    public class AndroidLifecycleTracker : ILifecycleTracker {

        AndroidGameActivity _activity;
        public AndroidLifecycleTracker(AndroidGameActivity activity) {
            this._activity = activity;
        }

        public void OnGameExit()
        {
        }
     }
}
