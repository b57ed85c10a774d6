/*
 * Builds a solid-color sprite by stretching a one-texel texture rect to the requested size through
 * scaling, then tinting it.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public class ColorNode : CCSprite
    {
		public ColorNode(CCSize size, CCColor3B color)
		{
			TextureRectInPixels = new CCRect(0, 0, 1f, 1f);
			ScaleX = size.Width * CCSprite.DefaultTexelToContentSizeRatios.Width;
			ScaleY = size.Height * CCSprite.DefaultTexelToContentSizeRatios.Height;

			Color = color;
		
		}
		protected ColorNode(string fileName) : base(fileName)
        {
		}
    }

}
