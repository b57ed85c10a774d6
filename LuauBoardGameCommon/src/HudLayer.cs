/*
 * Heads-up layer that shows moves and score in a top menu bar, a five-step progress bar toward the
 * next super node near the bottom, and short-lived "+N" previews of the score and moves a chain
 * would give. The constructor publishes the instance as the static Instance, which the board layer
 * uses to read and write the counters. The Moves and GamePoints setters update their labels only
 * once AddedToScene has built them; before that they just store values. Setting Moves also
 * animates the progress bar from MovesMade, so MovesMade must be changed first for the bar to show
 * the current move.
 */
using System;
using System.Linq;
using Cirrious.CrossCore;
using CocosSharp;
using Microsoft.AppCenter.Analytics;

namespace LuauBoardGame.Common
{
	public class HudLayer : CCLayer
	{
		private CCLabel _gamePointsLabel;
		private CCLabel _movesLabel;
		/// <summary>
		/// Starts at the default move count; the setter clamps it at zero.
		/// </summary>
		private int _moves = Constants.DefaultMoves;
		private int _gamePoints;

		private ColorNode _superNodeProgressBar;
		private const int MoveSeparatorWidth = 2;
		private const int MoveProgressBarHeight = 5;
		/// <summary>
		/// Width of one step and of the whole bar including separators, set in
		/// ConfigureSuperNodeProgressBar and used to size the active bar.
		/// </summary>
		private int _progressBarStepSize;
		private int _progressBarTotalWidth;
		private CCNode _superGemNode;

		private CCLabel _previewScoreLabel;
		private CCNode _previewScoreRootNode;
		private ColorNode _previewScoreBackground;

		public static HudLayer Instance { get; private set; }

		private CCLabel _previewMovesLabel;
		private CCNode _previewMovesRootNode;
		private ColorNode _previewMovesBackground;
		/// <summary>
		/// Static flag read by AdditionalPadding; when set, the menu bar moves 25 units down and
		/// the progress bar 25 units up.
		/// </summary>
		public static bool ExtraPaddings;

		public HudLayer()
		{
			HudLayer.Instance = this;
			MovesMade = 0;
		}

		public int MovesMade { get; set; }

		public int Moves
		{
			get { return _moves; }
			set
			{
				// Negative counts are clamped, e.g. setting -3 stores 0.
				if (value < 0)
				{
					value = 0;
				}

				_moves = value;

				if (_movesLabel != null)
				{
					_movesLabel.Text = GetMovesString();
				}

				// Runs on every set, even when the value has not changed.
				UpdateSuperNodeProgressBar();
			}
		}

		/// <summary>
		/// Gives text such as "12: moves".
		/// </summary>
		private string GetMovesString() => "" + _moves + ": moves";

		public int GamePoints
		{
			get { return _gamePoints; }
			set
			{
				_gamePoints = value;
				if (_gamePointsLabel != null)
				{
					_gamePointsLabel.Text = GetPointsString();
				}
			}
		}

		private string GetPointsString() => "score: " + _gamePoints;

		/// <summary>
		/// Zero moves never qualifies, even though zero is a multiple of the required count.
		/// </summary>
		public bool CanGenerateSuperNode => MovesMade % Constants.MovesRequiredToGetSuperNode == 0 && MovesMade > 0;

		public int AdditionalPadding
		{
			get
			{
				if (ExtraPaddings)
				{
					return 25;
				}

				return 0;
			}
		}

		private void ConfigureSuperNodeProgressBar()
		{
			// Splits the visible width minus 40 into five steps and four separators; e.g. a width
			// of 640 gives 600, a step of (600 - 8) / 5 = 118 after truncation and a total of 118
			// * 5 + 8 = 598.
			var maxWidth = VisibleBoundsWorldspace.MaxX - 40;
			_progressBarStepSize = (int) ((maxWidth - MoveSeparatorWidth*4)/5);
			_progressBarTotalWidth = _progressBarStepSize*5 + MoveSeparatorWidth*4;

			// Made 4 units larger each way than the bar, so it shows as a frame around the active
			// part.
			var inactiveProgressBar = new ColorNode(new CCSize(_progressBarTotalWidth + 4, MoveProgressBarHeight + 4), Theme.MoveStepInactiveColor)
			{
				AnchorPoint = CCPoint.AnchorMiddle,
				Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, 24 + AdditionalPadding)
			};
			AddChild(inactiveProgressBar);

			// Left edge of the bar; separators, active bar and wildcard are all placed from here.
			var progressBarOriginX = inactiveProgressBar.Position.X - _progressBarTotalWidth / 2;

			for (int i = 1; i < 5; i++)
			{
				// Separator i sits after i steps and i - 1 earlier separators; with a step of 118
				// the first is at origin + 118 and the second at origin + 238.
				var separator = new ColorNode(new CCSize(MoveSeparatorWidth, MoveProgressBarHeight), Theme.MoveStepSeparatorColor)
				{
					AnchorPoint = CCPoint.AnchorMiddleLeft,
					Position = new CCPoint(progressBarOriginX + _progressBarStepSize * i + (i - 1) * MoveSeparatorWidth, 24 + AdditionalPadding)
				};
				AddChild(separator);
			}

			// The active bar starts as a 5 by 5 square anchored at its left edge; its width is
			// then set by scaling X.
			_superNodeProgressBar = new ColorNode(new CCSize(MoveProgressBarHeight, MoveProgressBarHeight), Theme.MoveStepActiveColor)
			{
				AnchorPoint = CCPoint.AnchorMiddleLeft,
				Position = new CCPoint(progressBarOriginX, 24 + AdditionalPadding)
			};
			AddChild(_superNodeProgressBar);

			// Wildcard node at the right end of the bar, flipped when a cycle completes.
			_superGemNode = BoardElementNode.NewWildCard();
			_superGemNode.Position = new CCPoint(progressBarOriginX + _progressBarTotalWidth, 24 + AdditionalPadding);
			_superGemNode.AnchorPoint = CCPoint.AnchorMiddle;
			AddChild(_superGemNode);
		}

		private void UpdateSuperNodeProgressBar()
		{
			if (_superNodeProgressBar != null)
			{
				var texelSizeRatio = CCSprite.DefaultTexelToContentSizeRatios.Width;
				// The current Y scale is kept so only the width changes.
				var normalHeight = _superNodeProgressBar.ScaleY;
				var filledSteps = MovesMade % Constants.MovesRequiredToGetSuperNode;
				// Width for the filled steps, e.g. a step of 118 and 3 filled steps give 3 * 118 +
				// 2 * 2 = 358; no filled steps give the 5-unit start width.
				var width = filledSteps == 0 ? 5 : (filledSteps*_progressBarStepSize + (filledSteps - 1)*MoveSeparatorWidth);

				CCFiniteTimeAction action = null;

				// A completed cycle fills the whole bar, holds, then shrinks back to 5 while the
				// wildcard flips and bumps; at zero moves the bar just goes to 5.
				if (filledSteps == 0 && MovesMade != 0)
				{
					//Fillup and flicker
					var completeAction = new CCEaseOut(new CCScaleTo(0.25f, _progressBarTotalWidth*texelSizeRatio, normalHeight), 5);
					// Holds the full bar for half a second before it shrinks back.
					var preventFastDoubleExecution = new CCDelayTime(0.5f);
					var delay = new CCDelayTime(0.25f);
					// The 90 and 270 degree rotations add up to one full turn.
					var flip = new CCRotateBy(0.0625f, 90);
					var flip2 = new CCRotateBy(0.1875f, 270);
					var flipTo3d = new CCSequence(flip, flip2);

					var scaleBy = new CCScaleBy(0.25f, 1.2f);
					var scaleByReverse = scaleBy.Reverse();
					// The turn runs alongside a scale up by 1.2 and back down.
					var bump = new CCSpawn(flipTo3d, new CCSequence(scaleBy, scaleByReverse));

					var fancyFlip = new CCSequence(delay, bump);

					var fadeToNormal = new CCEaseOut(new CCScaleTo(0.25f, 5*texelSizeRatio, normalHeight), 5);

					action = new CCSequence(completeAction, preventFastDoubleExecution, fadeToNormal);

					_superGemNode.RunAction(fancyFlip);
				}
				else
				{
					action = new CCEaseOut(new CCScaleTo(0.5f, width*texelSizeRatio, normalHeight), 5);
				}

				_superNodeProgressBar.RunAction(action);
			}
		}

		/// <summary>
		/// Shows "+N" previews of score and moves; a null score hides the score preview, and a null
		/// or below-1 moves value hides the moves preview.
		/// </summary>
		public void UpdateScorePreview(int? possibleScore, int? possibleMoves)
		{
			if (possibleScore != null)
			{
				_previewScoreLabel.Text = "+" + possibleScore;
				// The background widens with the text: "+5" gets 40, "+50" gets 50, "+500" gets
				// 60; longer text keeps the last width.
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
				_previewScoreRootNode.Visible = _previewScoreBackground.Visible = _previewScoreLabel.Visible = true;

				var nudge = new CCScaleBy(0.1f, 0.95f);

				// Stops an unfinished nudge and restores opacity and scale that earlier fades
				// changed, so each preview starts fully shown.
				_previewScoreRootNode.StopAllActions();
				_previewScoreBackground.Opacity = 255;
				_previewScoreLabel.Opacity = 255;
				_previewScoreRootNode.Scale = 1;
				// The nudge scales to 95% and back over 0.2 seconds.
				_previewScoreRootNode.RunAction(new CCSequence(nudge, nudge.Reverse()));
			}
			else
			{
				// The label itself is left visible; hiding the root node hides it.
				_previewScoreRootNode.Visible = _previewScoreBackground.Visible = false;
			}

			if (possibleMoves == null || possibleMoves < 1)
			{
				_previewMovesRootNode.Visible = _previewMovesBackground.Visible = false;
				return;
			}

			_previewMovesLabel.Text = "+" + possibleMoves;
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
			_previewMovesRootNode.Visible = _previewMovesBackground.Visible = _previewMovesLabel.Visible = true;

			var nudge2 = new CCScaleBy(0.1f, 0.95f);
			_previewMovesRootNode.StopAllActions();
			_previewMovesBackground.Opacity = 255;
			_previewMovesLabel.Opacity = 255;
			_previewMovesRootNode.Scale = 1;
			_previewMovesRootNode.RunAction(new CCSequence(nudge2, nudge2.Reverse()));
		}

		/// <summary>
		/// Floats both preview labels 20 units up while fading them, fades the backgrounds twice as
		/// fast, then hides the previews and puts the labels back where ConfigureMenuBar placed
		/// them for the next preview.
		/// </summary>
		public void TransitionScorePreview()
		{
			var move = new CCSpawn(new CCMoveBy(0.3f, new CCPoint(0, 20)), new CCFadeOut(0.3f));
			var fade = new CCFadeOut(0.15f);
			_previewScoreLabel.RunAction(new CCSequence(move, new CCCallFunc(() =>
			{
				_previewScoreLabel.Visible = _previewScoreBackground.Visible = _previewScoreRootNode.Visible = false;
				_previewScoreLabel.Position = new CCPoint(40, 20);
			})));
			_previewScoreBackground.RunAction(fade);

			var move2 = new CCSpawn(new CCMoveBy(0.3f, new CCPoint(0, 20)), new CCFadeOut(0.3f));
			var fade2 = new CCFadeOut(0.15f);
			_previewMovesLabel.RunAction(new CCSequence(move2, new CCCallFunc(() =>
			{
				_previewMovesLabel.Visible = _previewMovesBackground.Visible = _previewMovesRootNode.Visible = false;
				_previewMovesLabel.Position = new CCPoint(-120, 20);
			})));
			_previewMovesBackground.RunAction(fade2);
		}

		private void ConfigureMenuBar()
		{
			// The bar hangs from just below the top edge, anchored at its top center; labels and
			// button are placed from its position.
			var menuBar = new ColorNode(new CCSize(VisibleBoundsWorldspace.MaxX - 20, 30), Theme.MenuBarColor)
			{
				Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY - 6 - AdditionalPadding),
				AnchorPoint = new CCPoint(0.5f, 1)
			};

			AddChild(menuBar);

			_gamePointsLabel = new CCLabel(GetPointsString(), "Arial", Theme.FontSize30, CCLabelFormat.SystemFont)
			{
				PositionX = VisibleBoundsWorldspace.MaxX - 20,
				PositionY = menuBar.Position.Y - 15,
				Color = Theme.HudTextColor,
				HorizontalAlignment = CCTextAlignment.Right,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddleRight,
				Dimensions = ContentSize
			};
			AddChild(_gamePointsLabel);

			_movesLabel = new CCLabel(GetMovesString(), "Arial", Theme.FontSize30, CCLabelFormat.SystemFont)
			{
				PositionX = VisibleBoundsWorldspace.MinX + 20,
				PositionY = menuBar.Position.Y - 15,
				Color = Theme.HudTextColor,
				HorizontalAlignment = CCTextAlignment.Left,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddleLeft,
				Dimensions = ContentSize
			};
			AddChild(_movesLabel);

			// Preview roots sit 50 units below the menu bar's top, left for moves and right for
			// score, and start hidden until a preview is set.
			_previewMovesRootNode = new CCNode {Position = new CCPoint(30, menuBar.Position.Y - 30 - 20), AnchorPoint = CCPoint.AnchorMiddle, ContentSize = new CCSize(60, 40)};
			_previewMovesBackground = new ColorNode(new CCSize(40, 40), Theme.MenuBarColor) {Position = new CCPoint(10, 20), AnchorPoint = CCPoint.AnchorMiddleLeft};
			_previewMovesLabel = new CCLabel("+1", "Arial", Theme.FontSize36, CCLabelFormat.SystemFont)
			{
				Position = new CCPoint(-120, 20),
				Color = Theme.HudTextColor,
				HorizontalAlignment = CCTextAlignment.Right,
				VerticalAlignment = CCVerticalTextAlignment.Center,
				AnchorPoint = CCPoint.AnchorMiddleLeft,
				Dimensions = ContentSize
			};

			_previewScoreRootNode = new CCNode {Position = new CCPoint(VisibleBoundsWorldspace.MaxX - 30, menuBar.Position.Y - 30 - 20), AnchorPoint = CCPoint.AnchorMiddle, ContentSize = new CCSize(60, 40)};
			_previewScoreBackground = new ColorNode(new CCSize(40, 40), Theme.MenuBarColor) {Position = new CCPoint(50, 20), AnchorPoint = CCPoint.AnchorMiddleRight};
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
			_previewMovesRootNode.Visible = _previewMovesBackground.Visible = _previewMovesLabel.Visible = false;
			_previewScoreRootNode.Visible = _previewScoreBackground.Visible = _previewScoreLabel.Visible = false;

			// Pressing the button calls PlayGameScene.Instance, so that scene must exist by then.
			var menuButton = WindowHelper.CreateButton(Window, " Menu ", () => PlayGameScene.Instance.ActivateMenu(), Theme.HudTextColor);
			menuButton.Position = menuBar.Position - new CCPoint(0, 15);
			menuButton.AnchorPoint = CCPoint.AnchorMiddleBottom;
			AddChild(menuButton);
		}

		protected override void AddedToScene()
		{
			base.AddedToScene();

			// Built here rather than in the constructor; the last call sizes the bar for any
			// MovesMade set earlier.
			ConfigureSuperNodeProgressBar();
			ConfigureMenuBar();
			UpdateSuperNodeProgressBar();
		}
	}
}
