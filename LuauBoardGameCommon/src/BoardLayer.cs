/*
 * Board layer that turns touches into traced chains, keeps score through the HUD singleton and
 * stores game state through the settings service. At most one touch is tracked at a time:
 * TouchesBegan records its id, TouchesMoved extends the trace for it, and TouchesEnded or
 * TouchesCancelled releases it. A completed move adds points and moves on HudLayer.Instance,
 * records a new high score when signed in, then checks and saves game over. RestoreBoardStats
 * copies the saved counters back into the HUD and starts leaderboard setup without waiting for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using CocosSharp;

namespace LuauBoardGame.Common
{
	public class BoardLayer : BaseBoardLayer
	{
        private ILeaderboardService _leaderboardService;
		/// <summary>
		/// Ids of touches that are tracing a line; TouchesBegan keeps this to at most one entry.
		/// </summary>
		private readonly HashSet<int> _activeTouches = new HashSet<int>();

		/// <summary>
		/// Copies the HUD counters and the serialized board into the stored game state and marks it
		/// valid, so RestoreBoardState will read it back.
		/// </summary>
		protected override void SaveState()
		{
			var hud = HudLayer.Instance;

			var gameState = SettingsService.Current.GameState;

			gameState.Moves = hud.Moves;
			gameState.MovesMade = hud.MovesMade;
			gameState.Points = hud.GamePoints;
			gameState.Field = BoardSerializer.Serialize(_boardNodes);
			gameState.IsValid = true;
			SettingsService.Save();
		}

		/// <summary>
		/// Returns null when no valid state was saved, so the caller gets no board to restore.
		/// </summary>
		protected override BoardElementType[,] RestoreBoardState()
		{
			BoardElementType[,] state = null;
			if (SettingsService.Current.GameState.IsValid)
			{
				state = BoardSerializer.Deserialize(SettingsService.Current.GameState.Field);
			}
			return state;
		}

		protected override void RestoreBoardStats()
		{
			HudLayer.Instance.GamePoints = SettingsService.Current.GameState.Points;
			HudLayer.Instance.MovesMade = SettingsService.Current.GameState.MovesMade;
			HudLayer.Instance.Moves = SettingsService.Current.GameState.Moves;

		    // Not awaited, so restoring stats returns at once while leaderboard setup and score
		    // submission run on their own.
		    InitLeaderboardAsync();
        }

	    /// <summary>
	    /// Initializes the leaderboard and, when signed in and a high score is stored, submits that
	    /// stored score.
	    /// </summary>
	    private async Task InitLeaderboardAsync()
	    {
            await _leaderboardService.Init();
            if (_leaderboardService.IsAuthenticated)
            {
                if (SettingsService.Current.HiScorePoints != null)
                {
                    await _leaderboardService.SubmitScore(SettingsService.Current.HiScorePoints.Value);
                }
            }
        }

		protected override void AddedToScene()
		{
            // Resolved first, so it is set before the base call and before the touch listener is
            // added.
            _leaderboardService = Mvx.Resolve<ILeaderboardService>();
            base.AddedToScene();

			var touchListener = new CCEventListenerTouchAllAtOnce
			{
				OnTouchesBegan = TouchesBegan,
				OnTouchesEnded = TouchesEnded,
				OnTouchesMoved = TouchesMoved,
				OnTouchesCancelled = TouchesCancelled
			};

			AddEventListener(touchListener, this);
		}

		private void TouchesMoved(List<CCTouch> touches, CCEvent touchEvent)
		{
			foreach (var touch in touches)
			{
				if (touch == null)
					continue;
				// Only the first non-null touch in the batch is looked at; if it is not the
				// tracked one the loop ends without moving the trace.
				if (!_activeTouches.Contains(touch.Id))
					break;
				UpdateTraceLine(touch.Location);
				return;
			}
		}

		private void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
		{
			foreach (var touch in touches)
			{
				if (touch == null)
					continue;
				// The tracked touch ending finishes the trace and stops the loop; each untracked
				// touch met before it clears the selection.
				if (_activeTouches.Contains(touch.Id))
				{
					_activeTouches.Remove(touch.Id);
					StopTraceLine();
					return;
				}

				ClearSelection();
			}
		}

		/// <summary>
		/// A touch that the system cancels makes no move: its chain is dropped and it is no longer
		/// tracked.
		/// </summary>
		private void TouchesCancelled(List<CCTouch> touches, CCEvent touchEvent)
		{
			foreach (var touch in touches)
			{
				if (touch != null && _activeTouches.Remove(touch.Id))
				{
					ClearSelection();
				}
			}
		}

		private void TouchesBegan(List<CCTouch> touches, CCEvent touchEvent)
		{
			foreach (var touch in touches)
			{
				// A trace starts only when none is active, so once one touch is added the rest of
				// the same batch is skipped.
				if (touch == null || _activeTouches.Any())
					continue;

				_activeTouches.Add(touch.Id);
				StartTraceLine(touch.Location);
			}
		}

		protected override bool CompleteMoveAndIncreasePoints(int lineLength)
		{
			var movesForLine = MovesForLineLength(lineLength);
			var pointsForLine = PointsForLineLength(lineLength);

			HudLayer.Instance.GamePoints += pointsForLine;
			HudLayer.Instance.MovesMade += 1;
			HudLayer.Instance.Moves += movesForLine;

			// True when MovesMade, just incremented, is a positive multiple of
			// Constants.MovesRequiredToGetSuperNode.
			_canGenerateSuperNode = HudLayer.Instance.CanGenerateSuperNode;

            if (_leaderboardService.IsAuthenticated)
            {
                // With no stored high score the lifted comparison is false, so nothing is recorded
                // here in that case.
                if (HudLayer.Instance.GamePoints > SettingsService.Current.HiScorePoints)
                {
                    SettingsService.Current.HiScorePoints = HudLayer.Instance.GamePoints;
                    SettingsService.Current.HiScoreMoves = HudLayer.Instance.MovesMade;
                    // Submitted without awaiting, so the move result does not wait for the
                    // leaderboard.
                    _leaderboardService.SubmitScore(HudLayer.Instance.GamePoints);
                }
            }

			return CheckAndSaveGameOver();
		}

		protected override void TransitionPreviewScore()
		{
			HudLayer.Instance.TransitionScorePreview();
		}
	}
}
