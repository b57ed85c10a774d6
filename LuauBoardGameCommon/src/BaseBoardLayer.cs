/*
 * Runs a square match-line board on a CocosSharp layer. The player drags a trace through
 * orthogonally adjacent nodes of the same element, or through a wildcard. On release the traced
 * nodes explode, the rest of their rows or columns slide in the direction of the trace's last
 * step, and new nodes slide in from off-board to fill the gaps. A gesture normally runs
 * StartTraceLine, then UpdateTraceLine on each move, then StopTraceLine; these share
 * _activatedNodes and the two trace points, which a render command redraws on every visit.
 * _boardNodes is indexed [column, row], PositionForNode maps those indexes to cell centers, and
 * virtual hooks let subclasses add persistence and scoring.
 */
using System;
using CocosSharp;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using System.Linq;

namespace LuauBoardGame.Common
{
	public class BaseBoardLayer : CCLayer
	{
		/// <summary>
		/// Board center in world coordinates, rounded to whole units in CreateBoard; both
		/// _boardRect and PositionForNode are computed from it.
		/// </summary>
		protected int _boardCenterX;
		protected int _boardCenterY;

		/// <summary>
		/// Square covering the whole grid; taps are tested against it before they are converted to
		/// cell indexes.
		/// </summary>
		protected CCRect _boardRect;

        /// <summary>
        /// Collects node move actions during a collapse so they can be committed together once
        /// every cell has been reassigned.
        /// </summary>
        protected readonly ReusableBatchAnimator _batchAnimator = new ReusableBatchAnimator();

		/// <summary>
		/// These sizes are static, so every board layer shares them and each CreateBoard overwrites
		/// them. The defaults equal what CreateBoard derives for a 50-unit cell: visual 28, touch
		/// 30.
		/// </summary>
		public static int BoardNodeSize = 50;
		public static int BoardNodeVisualSize = 28;
		public static int BoardNodeTouchSize = 30;
        /// <summary>
        /// The grid is square, BoardSizeInNodes by BoardSizeInNodes.
        /// </summary>
        protected int BoardSizeInNodes = 6;
		protected const bool _animateBoardOnStart = false;

        protected CCFastRandom _fastRandom = new CCFastRandom();

        /// <summary>
        /// Free-hand part of the trace: the start is the center of the newest activated node and
        /// the end is the current finger point. Both are null when no gesture is running.
        /// </summary>
        protected CCPoint? _traceLineStartPoint;
        protected CCPoint? _traceLineEndPoint;
        /// <summary>
        /// Ordered path of selected cells as (column, row); this order drives the drawn line,
        /// backtracking and the shift direction.
        /// </summary>
        protected List<CCPointI> _activatedNodes = new List<CCPointI>();

        /// <summary>
        /// Indexed [column, row]; entries are null only briefly, inside a collapse.
        /// </summary>
        protected BoardElementNode[,] _boardNodes;

        /// <summary>
        /// Index among one collapse's new nodes that becomes a wildcard, or -1 for none. It is
        /// chosen only while _canGenerateSuperNode is set, and that flag is cleared after one use.
        /// </summary>
        protected int _whichNewNodeIsSuperNode = -1;
        protected bool _canGenerateSuperNode = false;

        protected CCCustomCommand _renderTraceLinesCommand;
        protected CCDrawNode _traceLineDrawer;

        public BaseBoardLayer()
		{
			BoardSizeInNodes = 6;

			_traceLineDrawer = new CCDrawNode();
			_renderTraceLinesCommand = new CCCustomCommand(OnRenderTraceLines);
		}

        /// <summary>
        /// Board sizing reads VisibleBoundsWorldspace, so CreateBoard runs here, once the layer is
        /// in a scene.
        /// </summary>
        protected override void AddedToScene()
        {
            base.AddedToScene();

            AddChild(_traceLineDrawer);

            CreateBoard();
        }

        /// <summary>
        /// Returning a non-null array, indexed [column, row], makes CreateBoard use its element
        /// types instead of random ones and then call RestoreBoardStats.
        /// </summary>
        protected virtual BoardElementType[,] RestoreBoardState()
        {
            return null;
        }

        protected virtual void RestoreBoardStats()
        {
        }

		/// <summary>
		/// Reserves 20 units of width and fits the grid into the rest, rounded down; e.g. a
		/// 320-wide view with 6 nodes gives (320 - 20) / 6 = 50.
		/// </summary>
		protected virtual void DetermineNodeSize()
		{
            BoardNodeSize = (int)Math.Floor((VisibleBoundsWorldspace.MaxX - 20) / BoardSizeInNodes);
		}

        protected virtual void CreateBoard()
        {
            DetermineNodeSize();

			// Visual size is half a cell plus 2, plus 1 more when the cell size is not a multiple
			// of 4: for 50 that is 25 + 2 + 1 = 28. The touch size adds 4 instead of 2, giving 30.
			BoardNodeVisualSize = (int)(Math.Floor(BoardNodeSize / 2f + 2f + ((BoardNodeSize % 4 == 0) ? 0 : 1)));
			BoardNodeTouchSize = (int)(Math.Floor(BoardNodeSize / 2f + 4f + ((BoardNodeSize % 4 == 0) ? 0 : 1)));

            _boardCenterX = (int)Math.Round(VisibleBoundsWorldspace.MaxX / 2f);
            _boardCenterY = (int)Math.Round(VisibleBoundsWorldspace.MaxY / 2f);

            // The origin is the center minus half the board. With a 320x480 view and 50-unit cells
            // that is (160 - 150, 240 - 150) = (10, 90), with size 300. PositionForNode uses the
            // same integer halving, so the two agree.
            _boardRect = new CCRect(_boardCenterX - (BoardNodeSize * BoardSizeInNodes / 2),
                                    _boardCenterY - BoardNodeSize * BoardSizeInNodes / 2,
                                    BoardNodeSize * BoardSizeInNodes,
                                    BoardNodeSize * BoardSizeInNodes);

            _boardNodes = new BoardElementNode[BoardSizeInNodes, BoardSizeInNodes];

            // A null state means a fresh random board; otherwise each cell's stored element type
            // is passed to GenerateNode as the override index.
            var savedState = RestoreBoardState();
            var restored = savedState != null;

            _batchAnimator.Reuse();

            for (int i = 0; i < BoardSizeInNodes; i++)
            {
                for (int j = 0; j < BoardSizeInNodes; j++)
                {
                    _boardNodes[i, j] = GenerateNode(new CCPointI(i, j), restored ? (int)savedState[i, j] : (int?)null);
                }
            }

            // Stats are restored only together with a restored board. SaveState runs in both
            // cases, so a new board is persisted at once.
            if (restored)
            {
                RestoreBoardStats();
            }

            SaveState();
        }

        private bool IsTapOnBoard(CCPoint tap)
        {
            return _boardRect.ContainsPoint(tap);
        }

        /// <summary>
        /// The first out value is the grid X index (the column) and the second the grid Y index
        /// (the row). Both are -1 when the point misses.
        /// </summary>
        private void MatchPointToBoard(CCPoint tap, out int column, out int row, bool touchMatch = false)
        {
            // Cell indexes come from floor division of the offset from the board origin; e.g.
            // offset (130, 20) with 50-unit cells gives column 2, row 0. Points left of or below
            // the origin floor to negative values and are rejected below.
            var relativeToBoardOrigin = tap - _boardRect.Origin;

            // we match by X coordinate to column and Y coordinate to row
            column = (int)Math.Floor(relativeToBoardOrigin.X / BoardNodeSize);
            row = (int)Math.Floor(relativeToBoardOrigin.Y / BoardNodeSize);

            // click point outside board, fix it
            if (column < 0 || row < 0 || column >= BoardSizeInNodes || row >= BoardSizeInNodes)
            {
                column = row = -1;
                return;
            }

            // refining it, checking if click is cell center +- limit
            if (touchMatch)
            {
                // With touchMatch, the point must also fall in a BoardNodeTouchSize square
                // centered in the cell. For 50-unit cells and touch size 30 the margin is (50 -
                // 30) / 2 = 10, so only offsets 10 to 40 inside the cell count, and a drag can
                // cross cell edges and corners without picking up the neighbors.
                var x1 = _boardRect.Origin.X + (column * BoardNodeSize) + ((BoardNodeSize - BoardNodeTouchSize) / 2);
                var x2 = _boardRect.Origin.X + (column * BoardNodeSize) + BoardNodeTouchSize + ((BoardNodeSize - BoardNodeTouchSize) / 2);

                var y1 = _boardRect.Origin.Y + (row * BoardNodeSize) + ((BoardNodeSize - BoardNodeTouchSize) / 2);
                var y2 = _boardRect.Origin.Y + (row * BoardNodeSize) + BoardNodeTouchSize + ((BoardNodeSize - BoardNodeTouchSize) / 2);

                if (!(tap.X >= x1 && tap.X <= x2 && tap.Y >= y1 && tap.Y <= y2))
                {
                    column = row = -1;
                }
            }
        }

        /// <summary>
        /// Snaps a point to its cell center. On a miss, the -1 indexes produce a point one cell
        /// below and to the left of the board.
        /// </summary>
        private CCPoint NormalizeBoardPosition(CCPoint tap)
        {
            int row, column;
            MatchPointToBoard(tap, out column, out row);

            return PositionForNode(column, row);
        }

        /// <summary>
        /// Begins a gesture. The tap must land in a cell, with no touch-square refinement here;
        /// that cell becomes the first activated node and plays sound 1.
        /// </summary>
        protected void StartTraceLine(CCPoint tap)
		{
            if (!IsTapOnBoard(tap))
            {
                return;
            }

            int row, column;
			MatchPointToBoard(tap, out column, out row);

            if (row < 0 || column < 0)
            {
                return;
            }

            ActivateNode(new CCPointI(column, row));
            PlaySoundForNode(1);

            // The free segment starts at the cell center rather than the raw tap, so the drawn
            // line is anchored to the node.
            _traceLineStartPoint = PositionForNode(column, row);
			_traceLineEndPoint = tap;
		}

		/// <summary>
		/// A single-node selection is dropped without scoring. Two or more nodes collapse first and
		/// only then are highlights reset, because the collapse still reads _activatedNodes.
		/// </summary>
		protected void StopTraceLine()
		{
			if (_activatedNodes.Count > 1)
			{
				CollapseBoardNodesAndGatherPoints();
			}

			DeactivateAllNodes();

			_traceLineStartPoint = null;
			_traceLineEndPoint = null;
		}

		/// <summary>
		/// Cancels a gesture without collapsing; the preview update sees an empty selection and
		/// sends nulls to the HUD.
		/// </summary>
		protected void ClearSelection()
		{
			DeactivateAllNodes();

			_traceLineStartPoint = null;
			_traceLineEndPoint = null;

			UpdateScorePreview();
		}


		/// <summary>
		/// Moves the finger end of the trace, then extends or backtracks the selection if the point
		/// reaches a cell's touch square.
		/// </summary>
		protected void UpdateTraceLine(CCPoint tap)
		{
			_traceLineEndPoint = tap;

			TryStickingLineToNode(tap);
		}

        /// <summary>
        /// Called once per collapse with the line length, before any node moves. Returning true
        /// skips the SaveState call at the end of the collapse; the base version scores nothing and
        /// returns false.
        /// </summary>
        protected virtual bool CompleteMoveAndIncreasePoints(int lineLength)
        {
            return false;
        }

        /// <summary>
        /// Ends the game when the HUD reports no moves left. It updates the high score only when it
        /// is strictly beaten, counts the game, marks the saved game state invalid, persists the
        /// settings, logs the result and fades to the congrats scene.
        /// </summary>
        protected bool CheckAndSaveGameOver()
        {
            if (HudLayer.Instance.Moves <= 0)
            {
                if (HudLayer.Instance.GamePoints > SettingsService.Current.HiScorePoints)
                {
                    SettingsService.Current.HiScorePoints = HudLayer.Instance.GamePoints;
                    SettingsService.Current.HiScoreMoves = HudLayer.Instance.MovesMade;
                }

                SettingsService.Current.GamesPlayed += 1;
                SettingsService.Current.GameState.IsValid = false;

                SettingsService.Save();

                // log game over event
                Analytics.TrackEvent("Event.GameOver", new Dictionary<string, string>()
                {
                    { "moves", HudLayer.Instance.MovesMade.ToString() },
                    { "points", HudLayer.Instance.GamePoints.ToString() },
                    { "games", SettingsService.Current.GamesPlayed.ToString() }
                });

                Static.SharedWindow.DefaultDirector.ReplaceScene(
                                            new CCTransitionFade(0.5f, Scenes.CongratsScene(Window)));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the traced nodes and refills the board. Each row or column touched by the line
        /// is handled separately: its surviving nodes are packed toward the direction of the line's
        /// last step, keeping their order, and new nodes fill the opposite end, starting off-board
        /// and sliding in.
        /// </summary>
        private void CollapseBoardNodesAndGatherPoints()
        {
            var incrLineLength = _activatedNodes.Count;

            if (incrLineLength > 1)
            {
                // Scoring runs before the board changes, while the selection is still intact.
                var saveBoardState = CompleteMoveAndIncreasePoints(incrLineLength);

                // Adjacency checks allow only orthogonal steps, so exactly one axis of this
                // difference is nonzero, and it is either +1 or -1.
                var shiftDirection = DetermineDirectionOfShift();

                // Nodes leave the scene graph here, but their _boardNodes entries stay until the
                // loop below nulls them.
                AnimateAndRemoveOldNodes(shiftDirection);

                if (_canGenerateSuperNode)
                {
                    // One new node replaces each removed node, and GenerateNewNode counts them
                    // across all groups, so an index from 0 to incrLineLength - 1 always lands on
                    // exactly one new node.
                    _whichNewNodeIsSuperNode = _fastRandom.Next(0, incrLineLength);
                    _canGenerateSuperNode = false;
                }
                else
                {
                    _whichNewNodeIsSuperNode = -1;
                }

                int newNodeIndex = 0;

                // A vertical last step (X == 0) groups the removed cells by column and moves nodes
                // along each column; otherwise they are grouped by row and move along the row.
                Func<CCPointI, int> orderFunc = null;
                bool isHorizontalReposition = false;
                // A positive last step packs survivors toward the high-index end, so cells are
                // scanned from high to low.
                bool isReverseOrder = shiftDirection.X > 0 || shiftDirection.Y > 0;

                // determine order
                if (shiftDirection.X == 0)
                {
                    isHorizontalReposition = true;

                    orderFunc = p => p.X;
                }
                else if (shiftDirection.Y == 0)
                {
                    orderFunc = p => p.Y;
                }

                // Maps each touched column or row index to its removed cells; indexes with no
                // removals are skipped in the loop.
                var nodesGroupedZOrdered = _activatedNodes.GroupBy(orderFunc)
                                                          .OrderBy(p => p.Key)
                                                          .ToDictionary(p => p.Key, p => p.ToList());

                _batchAnimator.Reuse();

                for (int z = 0; z < BoardSizeInNodes; z++)
                {
                    if (!nodesGroupedZOrdered.ContainsKey(z))
                    {
                        continue;
                    }

                    var changedNodesCount = nodesGroupedZOrdered[z].Count;

                    // remove unwanted nodes
                    foreach (var nodeToRemove in nodesGroupedZOrdered[z])
                    {
                        // Clearing the removed cells lets the scan below collect only the
                        // survivors.
                        _boardNodes[nodeToRemove.X, nodeToRemove.Y] = null;
                    }

                    // create shifting list of nodes
                    var shiftingNodes = new List<CCPointI>();

                    // Scan bounds run from 0 up to BoardSizeInNodes, or from BoardSizeInNodes - 1
                    // down to -1 when reversed.
                    int iMin = isReverseOrder ? BoardSizeInNodes - 1 : 0;
                    int iMax = isReverseOrder ? -1 : BoardSizeInNodes;
                    int iStep = isReverseOrder ? -1 : 1;

                    // first we generate "downshift"
                    for (int i = iMin; i != iMax; i += iStep)
                    {
                        if (isHorizontalReposition)
                        {
                            if (_boardNodes[z, i] != null)
                            {
                                shiftingNodes.Add(new CCPointI(z, i));
                            }
                        }
                        else
                        {
                            if (_boardNodes[i, z] != null)
                            {
                                shiftingNodes.Add(new CCPointI(i, z));
                            }
                        }
                    }

                    // than "new" nodes placeholders
                    for (int k = 0, iMaxHelper = (isReverseOrder ? -1 : BoardSizeInNodes); shiftingNodes.Count < BoardSizeInNodes; k += iStep)
                    {
                        // Each placeholder carries a spawn index just past the far end of the
                        // line: BoardSizeInNodes, BoardSizeInNodes + 1, ... going forward, or -1,
                        // -2, ... when reversed. Each new node therefore starts one cell further
                        // off-board than the one before it.
                        var newIndex = iMaxHelper + k;
                        shiftingNodes.Add(new CCPointI(-1, newIndex));
                    }

                    // now we have "reorganizing list" = [a,b,c,d,i,j]
                    // new nodes placeholders are represented by -1 at col/row coordinate

                    // process the list
                    int j_helper = 0;
                    // Worked example, a reversed row scan after removing (0,0), (1,0) and (2,0) on
                    // a 6-wide board: the list is [(5,0), (4,0), (3,0), (-1,-1), (-1,-2),
                    // (-1,-3)]. Cells 5 to 3 keep their nodes, and cells 2, 1 and 0 get new nodes
                    // that start at columns -1, -2 and -3.
                    for (int j = iMin; j != iMax; j += iStep)
                    {
                        var point = shiftingNodes[j_helper++];

                        if (isHorizontalReposition)
                        {
                            // move existing ones
                            if (point.X >= 0 && point.Y != j)
                            {
                                // Copying in place works because survivors keep their order:
                                // whatever node held the target slot has either already been
                                // copied or is this same node, so nothing is overwritten before it
                                // is read. Only nodes whose index changes are animated.
                                _boardNodes[z, j] = _boardNodes[point.X, point.Y];

                                var animation = GenerateMoveToPointAnimation(PositionForNode(z, j));
                                _batchAnimator.AddNodeAction(_boardNodes[z, j], animation);
                            }
                            else if (point.X < 0)
                            {
                                // generate new nodes
                                _boardNodes[z, j] = GenerateNewNode(new CCPointI(z, j), ref newNodeIndex, _whichNewNodeIsSuperNode);

                                // GenerateNode already placed the node at its final cell, so that
                                // position is read as the animation target before the node moves
                                // to its spawn cell: the same line, at the placeholder's off-board
                                // index.
                                var newNodeVisual = _boardNodes[z, j];

                                // place new node outside visible area
                                var currentPosition = newNodeVisual.Position;
                                newNodeVisual.Position = PositionForNode(z, point.Y);

                                // execute animation action, order is important
                                var animation = GenerateMoveToPointAnimation(currentPosition);
                                _batchAnimator.AddNodeAction(newNodeVisual, animation);
                            }
                        }
                        else
                        {
                            // Same steps with the axes swapped: the group is row z, and nodes move
                            // along X.
                            if (point.X >= 0 && point.X != j)
                            {
                                _boardNodes[j, z] = _boardNodes[point.X, point.Y];

                                var animation = GenerateMoveToPointAnimation(PositionForNode(j, z));
                                _batchAnimator.AddNodeAction(_boardNodes[j, z], animation);
                            }
                            else if (point.X < 0)
                            {
                                // generate new nodes
                                _boardNodes[j, z] = GenerateNewNode(new CCPointI(j, z), ref newNodeIndex, _whichNewNodeIsSuperNode);

                                var newNodeVisual = _boardNodes[j, z];

                                // place new node outside visible area
                                var currentPosition = newNodeVisual.Position;
                                newNodeVisual.Position = PositionForNode(point.Y, z);

                                // execute animation action, order is important
                                var animation = GenerateMoveToPointAnimation(currentPosition);
                                _batchAnimator.AddNodeAction(newNodeVisual, animation);
                            }
                        }
                    }
                }

                // All queued moves start together once every cell of every group has been
                // reassigned.
                _batchAnimator.CommitActions();

                TransitionPreviewScore();

                if (!saveBoardState)
                {
                    SaveState();
                }
            }
		}

        /// <summary>
        /// Triangular growth with n = length - 2 and points = 2 + n(n+1)/2; lengths 2, 3, 4, 5 and
        /// 6 give 2, 3, 5, 8 and 12.
        /// </summary>
        protected static int PointsForLineLength(int lineLength)
        {
            var n = lineLength - 2;
            var score = 2 + (n + 1) * n / 2;

            return score;
        }

        /// <summary>
        /// Uses integer division: lengths 2 and 3 give -1, 4 and 5 give 0, 6 and 7 give +1, and 8
        /// gives 2. The result never goes below -1.
        /// </summary>
        protected static int MovesForLineLength(int lineLength)
        {
            return Math.Max(0, (lineLength-2)/2) - 1;
        }

        /// <summary>
        /// Each removed node bursts in its own color, with particle gravity of 90 units pointing
        /// along the shift direction. All bursts share one container, which removes itself and its
        /// children after 0.4 seconds.
        /// </summary>
        private void AnimateAndRemoveOldNodes(CCPoint shiftDirection)
        {
            CCNode explosionNode = new CCNode();
            AddChild(explosionNode);

            var explosionDirection = new CCPoint(shiftDirection.X * 90, shiftDirection.Y * 90);

            foreach (var nodeToRemove in _activatedNodes)
            {
                // animate
                var node = _boardNodes[nodeToRemove.X, nodeToRemove.Y];

                ExplodeNode(node.Position, node.Color, explosionDirection, explosionNode);

                // Removed from the scene here; its array slot is cleared later in the collapse.
                node.RemoveFromParent(cleanup: true);
            }

            explosionNode.RunAction(new CCSequence(new CCDelayTime(0.4f), 
                                                   new CCCallFunc(() => 
                                                   {
                                                       explosionNode.RemoveAllChildren(cleanup: true);
                                                       explosionNode.RemoveFromParent(cleanup: true);
                                                   })
                                                  ));
        }

        private void ExplodeNode(CCPoint pt, CCColor3B? color = null, CCPoint? explosionDirection = null, CCNode rootNode = null)
        {
            var explosion = new CCParticleExplosion(pt);

            if (explosionDirection != null)
            {
                explosion.Gravity = explosionDirection.Value;
            }

            // Short burst of 24 particles emitted over 0.3 s, each living 0.2 s, all starting and
            // ending at size 5.
            explosion.TotalParticles = 24;
            explosion.Speed = 100;
            explosion.Life = 0.2f;
            explosion.Duration = 0.3f;

            explosion.StartSize = 5f;
            explosion.EndSize = 5f;

            explosion.AutoRemoveOnFinish = true;

            if (color != null)
            {
                var colorForEffect = new CCColor4F(color.Value);
                explosion.StartColor = colorForEffect;
                explosion.EndColor = colorForEffect;
                // Zero variance keeps every particle exactly the node's color.
                explosion.StartColorVar = new CCColor4F();
                explosion.EndColorVar = new CCColor4F();
            }

            if (rootNode != null)
            {
                rootNode.AddChild(explosion);
            }
            else
            {
                AddChild(explosion);
            }
        }

        /// <summary>
        /// One-second move with a back-out ease, so the node overshoots its target slightly before
        /// settling.
        /// </summary>
        public static CCAction GenerateMoveToPointAnimation(CCPoint positionToMoveTo)
        {
            return new CCEaseBackOut(
                        new CCMoveTo(1f, positionToMoveTo)
                    );
        }

        /// <summary>
        /// Needs at least two activated nodes; e.g. a line ending with (2,0) then (3,0) gives
        /// (1,0).
        /// </summary>
        private CCPoint DetermineDirectionOfShift()
		{
			int prevIndex = _activatedNodes.Count - 1;
			int beforePrevIndex = _activatedNodes.Count - 2;

			return _activatedNodes[prevIndex] - _activatedNodes[beforePrevIndex];
		}

        private BoardElementNode GenerateNode(CCPointI node, int? typeIndexOverride = null)
        {
            // Next(0, ElementTypesCount) gives 0 to 3, so the wildcard index 4 only comes from an
            // override.
            var randomElementIndex = typeIndexOverride ?? _fastRandom.Next(0, BoardElementNode.ElementTypesCount);

            BoardElementNode generatedNode = null;
            if (randomElementIndex == 4)
            {
                generatedNode = BoardElementNode.NewWildCard();
            }
            else
            {
                generatedNode = new BoardElementNode(randomElementIndex);
            }

            // Anchored at its center so that Position is the cell center; the node is then added
            // to this layer as a child.
            generatedNode.AnchorPoint = new CCPoint(0.5f, 0.5f);

            generatedNode.Position = PositionForNode(node.X, node.Y);

            AddChild(generatedNode);

            return generatedNode;
        }
        /// <summary>
        /// nodeIndex counts new nodes across the whole collapse. A superNodeIndex of -1 never
        /// matches, and any other index in range matches exactly once, producing the wildcard index
        /// 4.
        /// </summary>
        private BoardElementNode GenerateNewNode(CCPointI node, ref int nodeIndex, int superNodeIndex)
        {
            var makeItSuperNode = (nodeIndex == superNodeIndex);
            nodeIndex++;

            return GenerateNode(node, makeItSuperNode ? 4 : (int?)null);
        }

        protected virtual void TransitionPreviewScore()
        {
        }

        /// <summary>
        /// Previews appear only for a selection of two or more nodes; otherwise null is sent to
        /// clear the HUD preview.
        /// </summary>
        protected virtual void UpdateScorePreview()
        {
            int? scorePreview = null;
            int? movePreview = null;

            if (_activatedNodes.Count > 1)
            {
                scorePreview = PointsForLineLength(_activatedNodes.Count);
                movePreview = MovesForLineLength(_activatedNodes.Count);
            }

            HudLayer.Instance.UpdateScorePreview(scorePreview, movePreview);
        }




        /// <summary>
        /// Uses the touch square, so the trace attaches only near cell centers. A cell is added
        /// when it is not yet selected and is a valid next step. Re-entering the cell just before
        /// the last one undoes the last step. Any other hit, such as looping back onto an earlier
        /// cell, changes only the end point.
        /// </summary>
        private void TryStickingLineToNode(CCPoint tap)
		{
			if (_boardRect.ContainsPoint(tap))
			{
				int row, column;

				MatchPointToBoard(tap, out column, out row, true);

				if (row >= 0 && column >= 0)
				{
					var newPoint = new CCPointI(column, row);
					bool contains = _activatedNodes.Contains(newPoint);
					bool canConnect = CanActivateAnotherNode(newPoint);

					if (!contains && canConnect)
					{
						ActivateNode(newPoint);
                        PlayLastNodeSound();

                        UpdateScorePreview();

                        _traceLineStartPoint = PositionForNode(column, row);
						_traceLineEndPoint = tap;
					}
					else if (contains && _activatedNodes.Count > 1
					         && _activatedNodes[_activatedNodes.Count - 2] == newPoint)
					{
						// Backtrack: drop the newest node, reset its rotation, and re-anchor the
						// free segment on the node that is now last.
						var lastVisited = _activatedNodes.Last();

						DeactivateNode(_boardNodes[lastVisited.X, lastVisited.Y]);

						_activatedNodes.RemoveAt(_activatedNodes.Count - 1);

						lastVisited = _activatedNodes.Last();

                        PlayLastNodeSound();
                        UpdateScorePreview();

						_traceLineStartPoint = PositionForNode(lastVisited.X, lastVisited.Y);
					}
				}
			}

			// set position to draw in progress line
			_traceLineEndPoint = tap;
		}
		/// <summary>
		/// An empty selection accepts any cell. Otherwise the cell must be one orthogonal step from
		/// the last node and share its element, unless either one is FifthWild; e.g. from (2,3),
		/// the cell (3,4) gives distances 1 and 1, sum 2, and is rejected. Only the last node is
		/// compared, so a wildcard can join two different elements.
		/// </summary>
		private bool CanActivateAnotherNode(CCPointI possiblePoint)
		{
			if (_activatedNodes.Count > 0)
			{
				var lastVisited = _activatedNodes.Last();

				var distanceX = Math.Abs(lastVisited.X - possiblePoint.X);
				var distanceY = Math.Abs(lastVisited.Y - possiblePoint.Y);

				if (distanceX <= 1 && distanceY <= 1 && (distanceX + distanceY) < 2)
				{
                    var lastSelectedElement = _boardNodes[lastVisited.X, lastVisited.Y].Element;
                    var possibleNextSelectedElement = _boardNodes[possiblePoint.X, possiblePoint.Y].Element;

                    return possibleNextSelectedElement == lastSelectedElement ||
                           possibleNextSelectedElement == BoardElementType.FifthWild ||
                           lastSelectedElement == BoardElementType.FifthWild;
				}

				return false;
			}

			return true;

		}




		/// <summary>
		/// Returns the cell center for [column, row]. With center (160, 240) and 6 cells of 50 the
		/// origin is (10, 90), so (0, 0) maps to (35, 115). Indexes outside the grid give off-board
		/// points, which the collapse uses as spawn positions.
		/// </summary>
		protected CCPoint PositionForNode(int i, int j)
		{
			int X0 = (_boardCenterX - (BoardNodeSize * BoardSizeInNodes / 2));
			int Y0 = (_boardCenterY - BoardNodeSize * BoardSizeInNodes / 2);

            var x = X0 + i * BoardNodeSize + BoardNodeSize / 2;
            var y = Y0 + j * BoardNodeSize + BoardNodeSize / 2;

            return new CCPoint(x, y);
		}




        /// <summary>
        /// Activation is shown only by a 45-degree rotation, so setting the rotation back to 0
        /// undoes it.
        /// </summary>
        private static void DeactivateNode(CCNode node)
		{
			if (node != null)
			{
				node.Rotation = 0;
			}
		}

        /// <summary>
        /// Clears the list after resetting the rotations, so a collapse must run before this is
        /// called.
        /// </summary>
        private void DeactivateAllNodes()
		{
			for (int i = 0; i < _activatedNodes.Count; ++i)
			{
                var node = _activatedNodes[i];

                DeactivateNode(_boardNodes[node.X, node.Y]);
			}

			_activatedNodes.Clear();
		}

        /// <summary>
        /// The coordinate is recorded even when the cell is empty; only an existing node is
        /// rotated.
        /// </summary>
        protected void ActivateNode(CCPointI nodeCoordinate)
        {
            _activatedNodes.Add(nodeCoordinate);

            var node = _boardNodes[nodeCoordinate.X, nodeCoordinate.Y];
            if (node != null)
            {
                node.Rotation = 45;
            }
        }

        /// <summary>
        /// Plays node sound.
        /// </summary>
        /// <param name="i">Index of corresponding sound file calculated by line length.</param>
        protected virtual void PlaySoundForNode(int i = 1)
		{
            if (SettingsService.Current.SoundOn)
            {
                CocosDenshion.CCSimpleAudioEngine.SharedEngine.PlayEffect("sounds/" + i.ToString(), false);
            }
		}

		/// <summary>
		/// The sound index follows the selection length, capped at 12, so files from sounds/1 to
		/// sounds/12 are used.
		/// </summary>
		private void PlayLastNodeSound()
		{
            if (SettingsService.Current.SoundOn)
            {
                int index = Math.Min(_activatedNodes.Count, 12);
                PlaySoundForNode(index);
            }
		}




        /// <summary>
        /// Queues the trace-line command after the layer's own visit on every pass; its callback
        /// rebuilds the drawer's lines from the current trace state.
        /// </summary>
        protected override void VisitRenderer(ref CCAffineTransform worldTransform)
        {
            base.VisitRenderer(ref worldTransform);

            Renderer.AddCommand(_renderTraceLinesCommand);
        }

        /// <summary>
        /// The drawer is cleared first on each call, so lines from earlier calls never build up.
        /// </summary>
        private void OnRenderTraceLines()
        {
            _traceLineDrawer.Clear();

            if ((_traceLineStartPoint != null && _traceLineEndPoint != null) || _activatedNodes.Count > 1)
            {
                DrawActivatedNodesTraceLine();

                DrawFreePartOfTraceLine();
            }
        }

        /// <summary>
        /// Red segments join the centers of consecutive selected cells, in selection order.
        /// </summary>
        private void DrawActivatedNodesTraceLine()
        {
            if (_activatedNodes.Count > 1)
            {
                _traceLineDrawer.Color = CCColor3B.Red;

                for (int i = 0; i < _activatedNodes.Count - 1; ++i)
                {
                    var node1 = _activatedNodes[i];
                    var node2 = _activatedNodes[i + 1];

                    var nodePoint1 = PositionForNode(node1.X, node1.Y);
                    var nodePoint2 = PositionForNode(node2.X, node2.Y);

                    _traceLineDrawer.DrawLine(nodePoint1,
                                                       nodePoint2,
                                                       2f, CCLineCap.Butt);
                }
            }
        }

        /// <summary>
        /// Black segment from the newest node's center to the finger.
        /// </summary>
        private void DrawFreePartOfTraceLine()
        {
            if (_traceLineStartPoint != null && _traceLineEndPoint != null)
            {
                _traceLineDrawer.Color = CCColor3B.Black;

				_traceLineDrawer.DrawLine(_traceLineStartPoint.Value,
														  _traceLineEndPoint.Value,
														  2f, CCLineCap.Butt);
            }
        }

        /// <summary>
        /// Called after CreateBoard and after each collapse whose scoring hook returned false; the
        /// base version stores nothing.
        /// </summary>
        protected virtual void SaveState()
        { 
        }
    }
}
