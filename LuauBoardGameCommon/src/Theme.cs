/*
 * Shared colors and font sizes for the game's layers, such as the HUD text, menu bar, progress bar
 * steps and background. The fields are static and writable except ElementColors, whose array
 * reference is readonly; it lists five colors, the last being the super gem color.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
	public static class Theme
	{
		public static CCColor3B HudTextColor = new CCColor3B(71, 97, 86);
		public static CCColor3B MenuTextColor = CCColor3B.White;

		public static CCColor3B MenuBackgroundColor = new CCColor3B(71, 97, 86);
		public static CCColor3B DefaultBackgroundColor = new CCColor3B(233, 224, 214);
		public static CCColor3B MoveStepInactiveColor = new CCColor3B(233, 213, 208);
		public static CCColor3B MoveStepActiveColor = new CCColor3B(120, 161, 151);
		public static CCColor3B MoveStepSeparatorColor = new CCColor3B(224, 200, 194);
		public static CCColor3B SuperGemColor = CCColor3B.Green;
		public static CCColor3B MenuBarColor = new CCColor3B(252, 249, 248);

		public static CCColor3B Yellow = new CCColor3B(253, 234, 0);
		public static CCColor3B Red = new CCColor3B(227, 101, 79);
		public static CCColor3B Blue = new CCColor3B(100, 186, 198);
		public static readonly CCColor3B[] ElementColors = { Blue, Red, new CCColor3B(71, 97, 86), Yellow, SuperGemColor };
		public static float FontSize60 = 60;
		public static float FontSize44 = 44;
		public static float FontSize40 = 40;
		public static float FontSize30 = 30;
		public static float FontSize36 = 36;
		public static float FontSize28 = 28;
	}
}
