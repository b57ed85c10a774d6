/*
 * Names the five kinds of board element: four colors and a wild.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public enum BoardElementType
    {
        FirstBlue,
        SecondRed,
        ThirdGreen,
        FourthYellow,
        FifthWild
    }
}
