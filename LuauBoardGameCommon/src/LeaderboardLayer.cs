/*
 * Draws a leaderboard screen as a layer. When it is added to a scene, it builds a centered
 * background strip, a title, seven hidden score rows, a highlighted row for the player and a
 * button back to the game. It then starts fetching the top scores without waiting. The loading
 * text shows at once, and the rows fill in when the request finishes. A failed request still fills
 * every ranked row, with placeholder text. The label array is the only state shared between setup
 * and rendering, so ConfigureItems must run before the load starts.
 */
using System.Threading.Tasks;
using CocosSharp;
using Refit;
using LuauBoardGame.Common.Services;

namespace LuauBoardGame.Common
{
    public class LeaderboardLayer : CCLayer
    {
        const int HowMany = 7;
        /// <summary>
        /// Holds HowMany ranked rows at indexes 0 to HowMany-1 and the player's own row at index
        /// HowMany, which is why there is one extra slot.
        /// </summary>
        CCLabel[] _boardItems = new CCLabel[HowMany + 1];

        #region Life cycle

        protected override void AddedToScene()
        {
            base.AddedToScene();
            ConfigureMiddleBackground();
            ConfigureTitle();
            ConfigureItems();
            ConfigureMenuBar();
            // Not awaited: AddedToScene returns while the request is in flight, and the labels
            // change later when it completes; request failures are caught inside.
            LoadLeaderboardAsync();
        }
        #endregion Life cycle

        #region Configuration
        void ConfigureItems()
        {
            // configure all HowMany records
            const int rowHeight = 40;
            for (int i = 0; i < HowMany; i++)
            {
                // Rows step down 40 units from 90 below the top edge, so row 0 sits at MaxY - 130
                // and row 6 at MaxY - 370; each stays hidden until loading or rendering gives it
                // text.
                var item = new CCLabel(string.Empty, "Arial", Theme.FontSize30, CCLabelFormat.SystemFont)
                {
                    Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, VisibleBoundsWorldspace.MaxY - 80 - 10 - rowHeight * (i + 1)),
                    Color = Theme.MenuTextColor,
                    HorizontalAlignment = CCTextAlignment.Center,
                    VerticalAlignment = CCVerticalTextAlignment.Center,
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Dimensions = ContentSize,
                    Visible = false
                };
                _boardItems[i] = item;
                AddChild(item);
            }
      
            // add "you" record (#8)
            var you = new CCLabel("You: ", "Arial", Theme.FontSize36, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, VisibleBoundsWorldspace.MaxY - 80 - 10 - rowHeight * (HowMany + 1)),
                Color = Theme.Yellow,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize,
                Visible = false
            };
            // The player's row lands one step below the last ranked row, at MaxY - 410, in a
            // larger yellow font.
            _boardItems[HowMany] = you;
            AddChild(you);
        }

        void ConfigureMiddleBackground()
        {
            // A strip 280 wide and as tall as the visible area, anchored at bottom center so it
            // rises from y = 0 behind every row.
            var node = new ColorNode(new CCSize(280, VisibleBoundsWorldspace.MaxY),
                        Theme.MenuBackgroundColor)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, 0),
                AnchorPoint = CCPoint.AnchorMiddleBottom
            };
            AddChild(node);
        }

        void ConfigureTitle()
        {
            var label = new CCLabel("Top players", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, VisibleBoundsWorldspace.MaxY - 80),
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize,
            };
            AddChild(label);
        }

        async Task LoadLeaderboardAsync()
        {
            var settings = SettingsService.Current;
            // Prefers the stored high score and falls back to the current game's points only when
            // that is zero or less.
            var you = settings.HiScorePoints > 0
                ? settings.HiScorePoints
                : settings.GameState.Points;

            // Only the first ranked row shows the loading hint; the others stay hidden until
            // RenderBoard runs.
            _boardItems[0].Text = "..loading..";
            _boardItems[0].Visible = true;
            // A score of zero or less shows a waiting message instead of a number.
            _boardItems[HowMany].Text = $"You: {(you > 0 ? you.ToString() : " ... on it ...")}";
            _boardItems[HowMany].Visible = true;
            try
            {
                // get leaderboard async
                var leaderboard = await LeaderboardAPI.GetTopPlayers(HowMany);
                // render board
                RenderBoard(leaderboard?.Top);
            }
            catch (System.Exception)
            {
                // Any exception renders with no data, so every ranked row reads "Claim this
                // spot!".
                RenderBoard();
            }
        }

        void RenderBoard(Record[] top = null)
        {
            for (int i = 0; i < HowMany; i++)
            {
                var item = top == null || i >= top.Length ? null : top[i]; // if top is null or too short, we pass null => makes rendering simpler
                RenderPlayerScore(i, item);
            }
        }

        void RenderPlayerScore(int i, Record item)
        {
            var label = _boardItems[i];
            // Ranks are shown one-based, and PadLeft(10) left-pads the score to width 10, so 1234
            // becomes six spaces followed by 1234.
            if (item == null) { label.Text = "Claim this spot!"; }
            else { label.Text = $"Place #{i + 1}: {item.Score.ToString().PadLeft(10)}"; }
            label.Visible = true;
        }

        void ConfigureMenuBar()
        {
            var menu = WindowHelper.CreateButton(Window, " Continue playing ", () =>
                {
                    // Deactivates the game's menu, then pops this scene so the director returns to
                    // the scene beneath it.
                    PlayGameScene.Instance.DeactivateMenu();
                    Static.SharedWindow.DefaultDirector.PopScene();
                }, Theme.MenuTextColor);
            menu.Position = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, 70);
            menu.AnchorPoint = CCPoint.AnchorMiddleBottom;
            AddChild(menu);
        }

        #endregion Configuration

    }
}
