/*
 * Shows looping tutorial slides on a fixed 4-by-4 board. Each subclass supplies a preset layout,
 * header texts and a timed trace animation, and tapping anywhere moves to the next slide or back
 * to the game. When added to a scene, the layer builds the header from the virtual texts and
 * records the header position. It then places the move and score preview badges beneath the
 * header, starts the slide animation and adds a touch listener. UpdateScorePreview resizes and
 * pulses the badges, TransitionPreviewScore fades them out and restores the label positions that
 * ConfigureScorePreview set, and ResetBoard rebuilds every board node so the animation can repeat.
 */
using System;
using System.Linq;
using CocosSharp;
using Microsoft.Xna.Framework;

namespace LuauBoardGame.Common
{
    public class BaseTutorialBoardLayer : BaseBoardLayer
    {
        /// <summary>
        /// Two badges, moves on the left and score on the right, each a root node holding a
        /// background and a label; all six start hidden and are shown only through
        /// UpdateScorePreview.
        /// </summary>
        CCLabel _previewScoreLabel;
        CCNode _previewScoreRootNode;
        ColorNode _previewScoreBackground;
        CCLabel _previewMovesLabel;
        CCNode _previewMovesRootNode;
        ColorNode _previewMovesBackground;
        /// <summary>
        /// Centre of the header backdrop, written by DescribeTutorial and read by
        /// ConfigureScorePreview to place the badges 50 units below it, so DescribeTutorial must
        /// run first.
        /// </summary>
        protected CCPoint _headerPosition;

        public BaseTutorialBoardLayer()
        {
            // Every tutorial board is 4 by 4, matching the fixed layouts from RestoreBoardState
            // and the node indices 0 to 3 used by the slide animations.
            BoardSizeInNodes = 4;
        }

        /// <summary>
        /// Returns a fixed layout instead of saved state: each first index holds one element type
        /// across all four second indices (0 blue, 1 green, 2 red, 3 yellow). Subclasses replace it
        /// with the layout their animation traces.
        /// </summary>
        protected override  BoardElementType[,]  RestoreBoardState()
        {
            var oldBoard = new BoardElementType[BoardSizeInNodes, BoardSizeInNodes];
            oldBoard[0, 0] = BoardElementType.FirstBlue;
            oldBoard[0, 1] = BoardElementType.FirstBlue;
            oldBoard[0, 2] =  BoardElementType.FirstBlue;
            oldBoard[0, 3] = BoardElementType.FirstBlue;

            oldBoard[1, 0] = BoardElementType.ThirdGreen;
            oldBoard[1, 1] = BoardElementType.ThirdGreen;
            oldBoard[1, 2] = BoardElementType.ThirdGreen;
            oldBoard[1, 3] = BoardElementType.ThirdGreen;

            oldBoard[2, 0] = BoardElementType.SecondRed;
            oldBoard[2, 1] = BoardElementType.SecondRed;
            oldBoard[2, 2] = BoardElementType.SecondRed;
            oldBoard[2, 3] =  BoardElementType.SecondRed;

            oldBoard[3, 0] = BoardElementType.FourthYellow;
            oldBoard[3, 1] = BoardElementType.FourthYellow;
            oldBoard[3, 2] = BoardElementType.FourthYellow;
            oldBoard[3, 3] = BoardElementType.FourthYellow;
            return oldBoard;
        }

        protected override void DetermineNodeSize()
        {
            // Writes the shared static node size, so it affects every BaseBoardLayer, not only
            // this one. The width minus a 20-unit margin is split into six slots: a view 640 wide
            // gives floor(620 / 6) = 103.
            BaseBoardLayer.BoardNodeSize = (int)Math.Floor((VisibleBoundsWorldspace.MaxX - 20f) / 6f);
        }

        /// <summary>
        /// Shows or hides each badge on its own: a null score hides the score badge, and a null or
        /// below-1 move count hides the moves badge and returns.
        /// </summary>
        public void UpdateScorePreview(int? possibleScore, int? possibleMoves)
        {
            // update score
            if (!possibleScore.HasValue)
            {
                _previewScoreRootNode.Visible = _previewScoreBackground.Visible = false;
            }
            else
            {
                _previewScoreLabel.Text =  $"+{possibleScore}";
                // Widens the background to fit the text: "+5" has 2 characters and gets 40, "+25"
                // gets 50, "+125" gets 60, each times the sprite texel ratio. Other lengths, such
                // as "+1000", keep whatever width was set last.
                switch (_previewScoreLabel.Text.Length)
                {
                    case 2:
                        _previewScoreBackground.ScaleX = 40 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                        break;
                    case 3:
                        _previewScoreBackground.ScaleX = 50 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                        break;
                    case 4:
                        _previewScoreBackground.ScaleX = 60 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                        break;
                }
                _previewScoreRootNode.Visible = _previewScoreLabel.Visible =  _previewScoreBackground.Visible = true;
                var action = new CCScaleBy(0.1f, 0.95f);
                // Stops any running pulse and resets opacity and scale before starting a new one,
                // so a quick second update neither compounds the 0.95 shrink nor stays faded from
                // TransitionPreviewScore.
                _previewScoreRootNode.StopAllActions();
                _previewScoreBackground.Opacity = 255;
                _previewScoreLabel.Opacity = 255;
                _previewScoreRootNode.Scale = 1f;
                // Shrinks to 95% over 0.1 s and grows back, giving a short pulse.
                _previewScoreRootNode.RunAction(new CCSequence(
                    action,
                    action.Reverse()));
            }
            // update moves
            if (!possibleMoves.HasValue || possibleMoves < 1) 
            {
                _previewMovesRootNode.Visible = _previewMovesBackground.Visible = false;
                return;
            }
            _previewMovesLabel.Text = $"+{possibleMoves}";
            // Same 40/50/60 widths by text length as the score badge.
            switch (_previewMovesLabel.Text.Length)
            {
                case 2:
                    _previewMovesBackground.ScaleX = 40 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                    break;
                case 3:
                    _previewMovesBackground.ScaleX = 50 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                    break;
                case 4:
                    _previewMovesBackground.ScaleX = 60 * CCSprite.DefaultTexelToContentSizeRatios.Width;
                    break;
            }
            _previewMovesRootNode.Visible = _previewMovesLabel.Visible =  _previewMovesBackground.Visible = true;
            var action2 = new CCScaleBy(0.1f, 0.95f);
            _previewMovesRootNode.StopAllActions();
            _previewMovesBackground.Opacity = 255;
            _previewMovesLabel.Opacity = 255;
            _previewMovesRootNode.Scale = 1f;
            _previewMovesRootNode.RunAction(new CCSequence(
                action2,
                action2.Reverse()));
        }

        /// <summary>
        /// Floats each label 20 units up while fading it over 0.3 s and fades its background over
        /// 0.15 s; when the label's sequence ends, the whole badge is hidden and the label goes
        /// back to its starting position.
        /// </summary>
        protected override void TransitionPreviewScore()
        {
            var moveActionPreview = new CCSpawn(
                new CCMoveBy(0.3f, new CCPoint(0, 20)),
                new  CCFadeOut(0.3f)
            );
            var fadeOutBackgroundPreview = new CCFadeOut(0.15f);
            _previewScoreLabel.RunAction(new CCSequence(moveActionPreview, new CCCallFunc(() => {
                _previewScoreRootNode.Visible = _previewScoreLabel.Visible = _previewScoreBackground.Visible = false;
                // Must match the score label's initial position in ConfigureScorePreview, or the
                // next pulse would show the label 20 units too high.
                _previewScoreLabel.Position = new CCPoint(40,20);
            })));
            _previewScoreBackground.RunAction(fadeOutBackgroundPreview);

            // moves
            var moveActionPreview2 = new CCSpawn(
                new CCMoveBy(0.3f, new CCPoint(0, 20)),
                new  CCFadeOut(0.3f)
            );
            var fadeOutBackgroundPreview2 = new CCFadeOut(0.15f);
            _previewMovesLabel.RunAction(new CCSequence(moveActionPreview2, new CCCallFunc(() => {
                _previewMovesRootNode.Visible = _previewMovesLabel.Visible = _previewMovesBackground.Visible = false;
                // Same restore for the moves label's initial (-120, 20).
                _previewMovesLabel.Position = new CCPoint(-120,20);
            }))); 
            _previewMovesBackground.RunAction(fadeOutBackgroundPreview2);
        }

        /// <summary>
        /// Derives both previews from the number of activated nodes: a line of 6 passes
        /// MovesForLineLength(6) and PointsForLineLength(6) on, and a moves result below 1 keeps
        /// the moves badge hidden.
        /// </summary>
        protected override void UpdateScorePreview()
        {
            int lineLength = _activatedNodes.Count;
            int possibleMoves = MovesForLineLength(lineLength);
            int possibleScore = PointsForLineLength(lineLength);
            UpdateScorePreview(possibleScore, possibleMoves);
        }

        /// <summary>
        /// Slide texts read once by DescribeTutorial; empty by default and overridden per slide.
        /// </summary>
        protected virtual string Title { get { return string.Empty; } }
        protected virtual string DescriptionLine1 { get { return string.Empty; } }
        protected virtual string DescriptionLine2 { get { return string.Empty; } }
        /// <summary>
        /// Default hint; the final slide overrides it.
        /// </summary>
        protected virtual string TapHint { get { return "Next ☛"; } }

        public virtual void  OnSlideSkip()
        {
            // Default tap action leaves the tutorial for a new game; the chained slides override
            // it to open the next slide.
            Static.SharedWindow.DefaultDirector.ReplaceScene(Scenes.PlayGameScene());
        }

        protected void DescribeTutorial()
        {
            // Space between the top of the view and the top of the board; the 60-tall header is
            // centred in it. For a view 1136 high with the board top at 936, the margin is 200 and
            // the header sits at y 1036.
            float topMargin = VisibleBoundsWorldspace.MaxY - _boardRect.MaxY;
            var backdrop = new ColorNode(new CCSize(VisibleBoundsWorldspace.MaxX, 60), Theme.MenuBarColor);
            _headerPosition = backdrop.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2f, VisibleBoundsWorldspace.MaxY - topMargin/2);
            backdrop.AnchorPoint = CCPoint.AnchorMiddle;
            AddChild(backdrop);
            // The title is upper-cased and shares the backdrop's centre.
            var title = new CCLabel(Title.ToUpper(), "Arial", Theme.FontSize44, CCLabelFormat.SystemFont);
            title.Position = backdrop.Position;
            title.Color = Theme.HudTextColor;
            AddChild(title);
            var line1 = new CCLabel(DescriptionLine1, "Arial", Theme.FontSize28, CCLabelFormat.SystemFont);
            // Description lines and hint sit at fixed heights above the bottom of the view (90, 65
            // and 20), centred horizontally.
            line1.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2f, 90);
            line1.Color = Theme.HudTextColor;
            AddChild(line1);
            var line2 = new CCLabel(DescriptionLine2, "Arial", Theme.FontSize28, CCLabelFormat.SystemFont);
            line2.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2f, 65);
            line2.Color = Theme.HudTextColor;
            AddChild(line2);

            var tapHint = new CCLabel(TapHint, "Arial", Theme.FontSize30, CCLabelFormat.SystemFont);
            tapHint.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2f, 20);
            tapHint.Color = Theme.HudTextColor;
            AddChild(tapHint);
        }

        /// <summary>
        /// Empty by default; slides override it to start their looping trace.
        /// </summary>
        protected virtual void AnimateSlide()
        {
            
        }

        /// <summary>
        /// Silences per-node sounds during the demonstration.
        /// </summary>
        protected override void PlaySoundForNode(int i = 1)
        {
            //NOOP
        }

        /// <summary>
        /// Builds both badges beneath the header and leaves them hidden; must run after
        /// DescribeTutorial has set _headerPosition.
        /// </summary>
        private void ConfigureScorePreview()
        {
            // Moves badge sits 30 units in from the left edge, score badge 30 in from the right,
            // both 50 units below the header centre.
            _previewMovesRootNode = new CCNode
            {
                Position = new CCPoint (30, _headerPosition.Y - 30 - 20),
                AnchorPoint = CCPoint.AnchorMiddle,
                ContentSize = new CCSize(60, 40)
            };
            
            // Anchored at its left edge so that widening by ScaleX grows it to the right.
            _previewMovesBackground = new ColorNode(new CCSize(40, 40), Theme.MenuBarColor)
            {
                Position = new CCPoint(10, 20),
                AnchorPoint = CCPoint.AnchorMiddleLeft
            };
            // Starts at (-120, 20), the same position TransitionPreviewScore restores after each
            // fade.
            _previewMovesLabel = new CCLabel("+1", "Arial", Theme.FontSize36, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(-120, 20),
                Color = Theme.HudTextColor,
                HorizontalAlignment = CCTextAlignment.Right,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddleLeft,
                Dimensions = ContentSize
            };
            _previewScoreRootNode = new CCNode
            {
                Position = new CCPoint (VisibleBoundsWorldspace.MaxX - 30, _headerPosition.Y - 30 - 20),
                AnchorPoint = CCPoint.AnchorMiddle,
                ContentSize = new CCSize(60, 40)
            };
            // Anchored at its right edge so that widening grows it leftward, away from the screen
            // edge.
            _previewScoreBackground = new ColorNode(new CCSize(40, 40), Theme.MenuBarColor)
            {
                Position = new CCPoint(50, 20),
                AnchorPoint = CCPoint.AnchorMiddleRight
            };
            // Starts at (40, 20), matching the position restored by TransitionPreviewScore.
            _previewScoreLabel = new CCLabel("+2", "Arial", Theme.FontSize36, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(40, 20),
                Color = Theme.HudTextColor,
                HorizontalAlignment = CCTextAlignment.Right,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddleRight,
                Dimensions = ContentSize
            };
            _previewMovesRootNode.AddChild(_previewMovesBackground);
            _previewMovesRootNode.AddChild(_previewMovesLabel);
            _previewScoreRootNode.AddChild(_previewScoreBackground);
            _previewScoreRootNode.AddChild(_previewScoreLabel);
            AddChild(_previewMovesRootNode);
            AddChild(_previewScoreRootNode);
            _previewMovesRootNode.Visible = _previewMovesLabel.Visible = _previewMovesBackground.Visible = false;
            _previewScoreRootNode.Visible = _previewScoreLabel.Visible = _previewScoreBackground.Visible = false;
        }

        /// <summary>
        /// Order matters: DescribeTutorial sets _headerPosition, ConfigureScorePreview reads it to
        /// build the badges, and only then does the slide animation start.
        /// </summary>
        protected override void AddedToScene()
        {
            base.AddedToScene();
            DescribeTutorial();
            ConfigureScorePreview();
            AnimateSlide();
            var tapHandler = new CCEventListenerTouchOneByOne();
            // Any touch anywhere on the layer skips the slide; returning true claims the touch.
            tapHandler.OnTouchBegan = (CCTouch touch, CCEvent touchEvent) => 
            {
                OnSlideSkip();
                return true;
            };
            AddEventListener(tapHandler);
        }

        /// <summary>
        /// Clears each cell's children, detaches the cell and nulls its slot, then rebuilds with
        /// CreateBoard and empties the activated list, so each animation pass starts from the same
        /// layout. Every cell must be non-null here, or the loop throws.
        /// </summary>
        protected void ResetBoard()
        {
            var nodes = _boardNodes;
            for (int i = 0; i < BoardSizeInNodes; i++)
            {
                for(int j = 0; j < BoardSizeInNodes; j++)
                {
                    nodes[i,j].RemoveAllChildren(true);
                    nodes[i,j].RemoveFromParent(true);
                    nodes[i,j] = null;
                }
            }
            CreateBoard();
            _activatedNodes.Clear();
        }
    }

    /// <summary>
    /// Wildcard slide: joins two reds through the wild element to two blues.
    /// </summary>
    public class TutorialLayer2 : BaseTutorialBoardLayer
    {
        protected override void AnimateSlide()
        {
            // Every 0.7 s the trace moves along (0,1) red, (0,2) red, (0,3) wild, (1,3) blue,
            // (1,2) blue, so the wild element links the two colours; after stopping it waits 4.9 s
            // and resets. One pass lasts 6 × 0.7 + 4.9 = 9.1 s and repeats forever.
            var sequence = new CCSequence(
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    StartTraceLine(PositionForNode(0, 1));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(0, 2));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(0, 3));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 3));
                }),
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 2));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    StopTraceLine();
                }),
                new CCDelayTime(4.9f),
                new CCCallFunc(()=>{
                    ResetBoard();
                }));
            RunAction(new CCRepeatForever(sequence));
        }

        /// <summary>
        /// Only cells (0,1), (0,2), (0,3), (1,3) and (1,2) are touched by the animation above.
        /// </summary>
        protected override  BoardElementType[,]  RestoreBoardState()
        {
            var oldBoard = new BoardElementType[BoardSizeInNodes, BoardSizeInNodes];
            oldBoard[0, 0] = BoardElementType.FirstBlue;
            oldBoard[0, 1] = BoardElementType.SecondRed;
            oldBoard[0, 2] = BoardElementType.SecondRed;
            oldBoard[0, 3] = BoardElementType.FifthWild;

            oldBoard[1, 0] = BoardElementType.FirstBlue;
            oldBoard[1, 1] = BoardElementType.ThirdGreen;
            oldBoard[1, 2] = BoardElementType.FirstBlue;
            oldBoard[1, 3] = BoardElementType.FirstBlue;

            oldBoard[2, 0] = BoardElementType.SecondRed;
            oldBoard[2, 1] = BoardElementType.FourthYellow;
            oldBoard[2, 2] = BoardElementType.FourthYellow;
            oldBoard[2, 3] =  BoardElementType.SecondRed;

            oldBoard[3, 0] = BoardElementType.FourthYellow;
            oldBoard[3, 1] = BoardElementType.FourthYellow;
            oldBoard[3, 2] = BoardElementType.ThirdGreen;
            oldBoard[3, 3] = BoardElementType.FourthYellow;
            return oldBoard;
        }

        protected override string Title { get { return "Wildcard"; } }
        protected override string DescriptionLine1 { get {return "Wilcard element appears every 5 moves,";} }
        protected override string DescriptionLine2 { get {return "you can connect it to any other element.";} }

        public override void OnSlideSkip()
        {
            // Slides the third slide in from the right over 0.3 s.
            Static.SharedWindow.DefaultDirector.ReplaceScene(new CCTransitionMoveInR (0.3f,Scenes.Tutorial3()));
        }
    }

    /// <summary>
    /// Final slide: a six-element line that earns extra moves.
    /// </summary>
    public class TutorialLayer4 : BaseTutorialBoardLayer
    {
        protected override void AddedToScene()
        {
            base.AddedToScene();
        }

        protected override void AnimateSlide()
        {
            // Traces six yellow cells, (3,3), (2,3), then (1,3) across to (1,0), one every 0.5 s;
            // then stops, waits 3.5 s and resets. A pass takes 7 × 0.5 + 3.5 = 7 s.
            var sequence = new CCSequence(
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    StartTraceLine(PositionForNode(3, 3));
                }), 
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(2, 3));
                }), 
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 3));
                }), 
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 2));
                }),
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 1));
                }), 
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 0));
                }),
                new CCDelayTime(0.5f),
                new CCCallFunc(()=>{
                    StopTraceLine();
                }),
                new CCDelayTime(3.5f),
                new CCCallFunc(()=>{
                    ResetBoard();
                }));

            RunAction(new CCRepeatForever(sequence));
        }

        /// <summary>
        /// Cells (3,3), (2,3) and all four of (1,*) are yellow, giving the six-element line the
        /// description asks for.
        /// </summary>
        protected override  BoardElementType[,] RestoreBoardState()
        {
            var oldBoard = new BoardElementType[BoardSizeInNodes, BoardSizeInNodes];

            oldBoard[0, 0] = BoardElementType.ThirdGreen;
            oldBoard[0, 1] =  BoardElementType.SecondRed;
            oldBoard[0, 2] = BoardElementType.ThirdGreen;
            oldBoard[0, 3] =  BoardElementType.SecondRed;

            oldBoard[1, 0] = BoardElementType.FourthYellow;
            oldBoard[1, 1] = BoardElementType.FourthYellow;
            oldBoard[1, 2] = BoardElementType.FourthYellow;
            oldBoard[1, 3] =  BoardElementType.FourthYellow;

            oldBoard[2, 0] =  BoardElementType.SecondRed;
            oldBoard[2, 1] = BoardElementType.ThirdGreen;
            oldBoard[2, 2] = BoardElementType.SecondRed;
            oldBoard[2, 3] =  BoardElementType.FourthYellow;

            oldBoard[3, 0] = BoardElementType.FourthYellow;
            oldBoard[3, 1] = BoardElementType.FirstBlue;
            oldBoard[3, 2] = BoardElementType.FirstBlue;
            oldBoard[3, 3] = BoardElementType.FourthYellow;
            return oldBoard;
        }
        protected override string Title { get { return "Additional moves"; } }
        protected override string DescriptionLine1 { get { return "Moves are limited. To get more moves"; } }
        protected override string DescriptionLine2 { get { return "connect 6 or more elements. "; } }
        protected override string TapHint { get { return "Got it ✔"; } }

        /// <summary>
        /// Returns to the scene underneath when the tutorial was pushed over one, otherwise fades
        /// into a new game; either way the tutorial is then marked complete and saved.
        /// </summary>
        public override void OnSlideSkip()
        {
            var director = Static.SharedWindow.DefaultDirector;
            if (director.CanPopScene)
            {
                director.PopScene();
            }else 
            {
                director.ReplaceScene(new CCTransitionFade(0.3f, Scenes.PlayGameScene()));
            }
            TutorialScene<TutorialLayer4>.CompleteTutorialAndSave();
        }
    }

    public class TutorialLayer3 : BaseTutorialBoardLayer
    {
        protected override void AnimateSlide()
        {
            // Two connections per pass: three reds (2,3), (1,3), (1,2), then after 2.8 s three
            // blues (1,1), (1,0), (0,0), each step 0.7 s apart; then 4.9 s and a reset. A pass
            // takes 4 × 0.7 + 2.8 + 4 × 0.7 + 4.9 = 13.3 s.
            var sequence = new CCSequence(
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    StartTraceLine(PositionForNode(2, 3));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 3));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 2));
                }), 
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    StopTraceLine();
                }),
                new CCDelayTime(2.8f),
                new CCCallFunc(()=>{
                    StartTraceLine(PositionForNode(1, 1));
                }),
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(1, 0));
                }),
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    UpdateTraceLine(PositionForNode(0, 0));
                }),
                new CCDelayTime(0.7f),
                new CCCallFunc(()=>{
                    StopTraceLine();
                }),
                new CCDelayTime(4.9f),
                new CCCallFunc(()=>{
                    ResetBoard();
                }));

            RunAction(new CCRepeatForever(sequence));
        }

        /// <summary>
        /// Reds at (2,3), (1,3), (1,2) and blues at (1,1), (1,0), (0,0) feed the two traced lines.
        /// </summary>
        protected override  BoardElementType[,]  RestoreBoardState()
        {
            var oldBoard = new BoardElementType[BoardSizeInNodes, BoardSizeInNodes];
            oldBoard[0, 0] = BoardElementType.FirstBlue;
            oldBoard[0, 1] = BoardElementType.FourthYellow;
            oldBoard[0, 2] =  BoardElementType.FourthYellow;
            oldBoard[0, 3] = BoardElementType.ThirdGreen;

            oldBoard[1, 0] = BoardElementType.FirstBlue;
            oldBoard[1, 1] = BoardElementType.FirstBlue;
            oldBoard[1, 2] = BoardElementType.SecondRed;
            oldBoard[1, 3] = BoardElementType.SecondRed;

            oldBoard[2, 0] = BoardElementType.SecondRed;
            oldBoard[2, 1] = BoardElementType.FourthYellow;
            oldBoard[2, 2] = BoardElementType.FourthYellow;
            oldBoard[2, 3] =  BoardElementType.SecondRed;

            oldBoard[3, 0] = BoardElementType.FourthYellow;
            oldBoard[3, 1] = BoardElementType.FourthYellow;
            oldBoard[3, 2] = BoardElementType.ThirdGreen;
            oldBoard[3, 3] = BoardElementType.FourthYellow;
            return oldBoard;
        }
        protected override string Title { get { return "New elements"; } }
        protected override string DescriptionLine1 { get {return "New elements move in the same direction"; } }
        protected override string DescriptionLine2 { get { return "as the last connection."; } }

        public override void OnSlideSkip()
        {
            // Moves on to the final slide.
            Static.SharedWindow.DefaultDirector.ReplaceScene(new CCTransitionMoveInR (0.3f,Scenes.Tutorial4()));
        }
    }
}
