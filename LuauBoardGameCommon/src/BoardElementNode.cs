/*
 * Builds a colored square for one board cell. A numeric type index picks both the color from
 * Theme.ElementColors and the BoardElementType, by cast; the private constructor builds the
 * wildcard through ColorNode's string constructor.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public class BoardElementNode : ColorNode
    {
        public const int ElementTypesCount = 4;

        public BoardElementNode(int typeIndex)
            : base(new CCSize(BaseBoardLayer.BoardNodeVisualSize, BaseBoardLayer.BoardNodeVisualSize), Theme.ElementColors[typeIndex])
        {
            // The cast relies on enum values 0 to 3 matching the color order in
            // Theme.ElementColors.
            Element = (BoardElementType) typeIndex;
        }

        public readonly BoardElementType Element;


        BoardElementNode() : base("wildcard")
        {
            Element = BoardElementType.FifthWild;
        }

        public static BoardElementNode NewWildCard()
        {
            return new BoardElementNode();
        }
    }
}
