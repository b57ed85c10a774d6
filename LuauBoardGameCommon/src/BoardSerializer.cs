/*
 * Turns a square board of nodes into a string with one character per cell, and turns such a string
 * back into element types. Both directions use the same column-by-column walk, so positions
 * survive the round trip. Null or blank input gives null.
 */
using System;
using CocosSharp;

namespace LuauBoardGame.Common
{
    public static class BoardSerializer
    {
        public static string Serialize(BoardElementNode[,] board)
        {
            if (board == null) return null;

            // Only the first dimension is read, so the board must be square, and every cell must
            // be non-null because Element is read from each one.
            var size = board.GetLength(0);
            var chars = new char[size * size];
            var index = 0;
            for (int i = 0; i < size; i++)
            {
                // For each second index i, the first index runs from high to low. On a 2x2 board
                // with [1,0]=B, [0,0]=R, [1,1]=G and [0,1]=Y, the result is "BRGY".
                for (int j = size - 1; j >= 0; j--)
                {
                    chars[index++] = ElementToChar(board[j, i].Element);
                }
            }

            return new string(chars);
        }

        static char ElementToChar(BoardElementType element)
        {
            switch (element)
            {
                case BoardElementType.FifthWild:
                    return '*';
                case BoardElementType.FirstBlue:
                    return 'B';
                case BoardElementType.SecondRed:
                    return 'R';
                case BoardElementType.ThirdGreen:
                    return 'G';
                case BoardElementType.FourthYellow:
                    return 'Y';
                // An unlisted element becomes '_', which Deserialize reads back as FirstBlue.
                default:
                    return '_';
            }
        }

        static BoardElementType CharToElement(char element)
        {
            switch (element)
            {
                case '*':
                    return BoardElementType.FifthWild;
                case 'B':
                    return BoardElementType.FirstBlue;
                case 'R':
                    return BoardElementType.SecondRed;
                case 'G':
                    return BoardElementType.ThirdGreen;
                case 'Y':
                    return BoardElementType.FourthYellow;
                // Unknown characters, including '_', fall back to FirstBlue instead of failing.
                default:
                    return BoardElementType.FirstBlue;
            }
        }

        public static BoardElementType[,] Deserialize(string field)
        {
            if (string.IsNullOrWhiteSpace(field))
            {
                return null;
            }

            try
            {
                // The side length is the truncated square root. A 10-character string gives size 3
                // and its last character is not read; a 3-character string gives size 1.
                var size = (int) Math.Sqrt(field.Length);
                var currentIndex = 0;
                var values = new BoardElementType[size, size];
                for (int i = 0; i < size; i++)
                {
                    // This is the same walk order as Serialize, so deserializing a serialized
                    // board puts each element back at its position.
                    for (int j = size - 1; j >= 0; j--)
                    {
                        values[j, i] = CharToElement(field[currentIndex++]);
                    }
                }

                return values;
            }
            catch (Exception e)
            {
                // A failure is logged and reported as null, the same result as blank input.
                CCLog.Log(e.ToString());
            }

            return null;
        }
    }
}
