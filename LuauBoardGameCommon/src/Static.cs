/*
 * Global mutable slots for the shared CocosSharp application and window.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public static class Static
    {
        public static CCApplication SharedApp;
        public static CCWindow SharedWindow;
    }
}
