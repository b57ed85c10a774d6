/*
 * Small CocosSharp helpers: one pauses or resumes a layer's event listeners, skipping a null
 * layer, and one widens a 3-byte color to 4 bytes.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public static class CCExtensions
    {
        public static void DisableTouch(this CCLayer layer)
        {
            layer?.PauseListeners(true);
        }

        public static void EnableTouch(this CCLayer layer)
        {
            layer?.ResumeListeners(true);
        }

        public static CCColor4B To4B(this CCColor3B color3b)
        {
            // Alpha is left to the CCColor4B constructor's default.
            return new CCColor4B(color3b.R, color3b.G, color3b.B);
        }
    }
}
