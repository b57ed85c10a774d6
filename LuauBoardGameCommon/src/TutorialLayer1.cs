/*
 * Shows the first tutorial slide: a fixed board layout and a scripted, endlessly repeating demo
 * that drives the base board's trace methods as if a finger were dragging. Each pass connects
 * three SecondRed cells along row 0, then two FirstBlue cells in column 3, and then calls
 * ResetBoard. The delays in one pass add up to 11.9 seconds.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
	public class TutorialLayer1 : BaseTutorialBoardLayer
	{
		protected override void AnimateSlide()
		{
			// The points come from PositionForNode, so they hit exact cell centers and pass the
			// touch-square check in UpdateTraceLine. The first line only changes row 0, so the
			// FirstBlue pair at (3,1) and (3,2) is still in place for the second line.
			CCSequence repeatSeq = new CCSequence
					(
						new CCDelayTime(0.7f),
						new CCCallFunc(() => { StartTraceLine(PositionForNode(0, 0)); }),
						new CCDelayTime(0.7f),
						new CCCallFunc(() => { UpdateTraceLine(PositionForNode(1, 0)); }),
						new CCDelayTime(0.7f),
						new CCCallFunc(() => { UpdateTraceLine(PositionForNode(2, 0)); }),
                        new CCDelayTime(0.7f),
                        new CCCallFunc(() => { StopTraceLine(); }),
                        new CCDelayTime(2.8f),
                        new CCCallFunc(() => { StartTraceLine(PositionForNode(3, 2)); }),
						new CCDelayTime(0.7f),
						new CCCallFunc(() => { UpdateTraceLine(PositionForNode(3, 1)); }),
						new CCDelayTime(0.7f),
                        new CCCallFunc(() => { StopTraceLine(); }),
                        new CCDelayTime(4.9f),
                        new CCCallFunc(ResetBoard)
                    );

			RunAction(new CCRepeatForever(repeatSeq));
		}

        protected override BoardElementType[,] RestoreBoardState()
        {
            // Indexed [column, row] like the board, so boardState[1, 0] is one cell right of the
            // origin, and only the lower-left 4x4 block is set. Because the result is non-null,
            // CreateBoard uses this layout instead of random nodes.
            var boardState = new BoardElementType[BoardSizeInNodes, BoardSizeInNodes];

            boardState[0, 0] = BoardElementType.SecondRed;
            boardState[0, 1] = BoardElementType.ThirdGreen;
            boardState[0, 2] = BoardElementType.SecondRed; 
            boardState[0, 3] = BoardElementType.FourthYellow; 

            boardState[1, 0] = BoardElementType.SecondRed; 
            boardState[1, 1] = BoardElementType.FourthYellow; 
            boardState[1, 2] = BoardElementType.FourthYellow; 
            boardState[1, 3] = BoardElementType.ThirdGreen; 

            boardState[2, 0] = BoardElementType.SecondRed; 
            boardState[2, 1] = BoardElementType.ThirdGreen; 
            boardState[2, 2] = BoardElementType.SecondRed; 
            boardState[2, 3] = BoardElementType.FourthYellow; 

            boardState[3, 0] = BoardElementType.FourthYellow; 
            boardState[3, 1] = BoardElementType.FirstBlue; 
            boardState[3, 2] = BoardElementType.FirstBlue; 
            boardState[3, 3] = BoardElementType.ThirdGreen; 

            return boardState;
        }

        protected override string Title
        {
            get
            {
                return "Connections";
            }
        }
        protected override string DescriptionLine1
        {
            get
            {
                return "You can connect similar elements";
            }
        }
        protected override string DescriptionLine2
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Skipping slides in the second tutorial from the right over 0.3 seconds.
        /// </summary>
        public override void OnSlideSkip()
        {
            Static.SharedWindow.DefaultDirector.ReplaceScene(
                                        new CCTransitionMoveInR(0.3f, Scenes.Tutorial2()));
        }
    }
}
