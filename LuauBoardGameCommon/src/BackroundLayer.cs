/*
 * Fills the scene background with the theme's default color as one solid layer.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
	public class BackroundLayer : CCLayerColor
	{
		public BackroundLayer() : base(Theme.DefaultBackgroundColor.To4B())
		{
		}
	}
}
