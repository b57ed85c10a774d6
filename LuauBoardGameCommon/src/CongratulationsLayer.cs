/*
 * Draws the game-over screen: a centered vertical strip, a title, the points just scored, the
 * stored high score and a button that restarts the game. All layout reads VisibleBoundsWorldspace,
 * so it is built in AddedToScene rather than in the constructor. The values are read once at that
 * moment, so later changes to points or the high score do not update the labels.
 */
using CocosSharp;

namespace LuauBoardGame.Common
{
    public class CongratulationsLayer : CCLayer
    {
        public CongratulationsLayer()
        {
        }

        protected override void AddedToScene()
        {
            base.AddedToScene();

            ConfigureMiddleBackground();
            ConfigureTitle();
            ConfigureMenuBar();
        }

        void ConfigureMiddleBackground()
        {
            // The strip is 200 wide and as tall as the visible area. Anchored middle-bottom at x =
            // MaxX/2 and y = 0, it spans bottom to top; on an 800-wide screen it covers x 300 to
            // 500.
            var layer = new ColorNode(new CCSize(200, VisibleBoundsWorldspace.MaxY), Theme.MenuBackgroundColor);
            layer.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, 0);
            layer.AnchorPoint = CCPoint.AnchorMiddleBottom;
            AddChild(layer);
        }

        void ConfigureTitle()
        {
            // Falls back to 0 when no HudLayer instance exists.
            var points = HudLayer.Instance?.GamePoints ?? 0;

            // Each label's box is the layer's ContentSize, centered on its anchor, so centered
            // alignment places the text at the middle of the screen horizontally and at its y.
            // With a visible height of 1000, the labels sit at 900, 550, 500, 450 and 400, from
            // the title down.
            var title = new CCLabel("Game over", "Arial", Theme.FontSize60, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY - 100),
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };

            var scoreLabel = new CCLabel("You scored", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY/2 + 50),
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };

            var pointsLabel = new CCLabel(points.ToString(), "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY/2),
                Color = Theme.ElementColors[3],
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };

            var hiScoreLabel = new CCLabel("You high-score:", "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY/2 - 50),
                Color = Theme.MenuTextColor,
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };

            // HiScorePoints is a nullable int, and a null value prints as an empty string.
            var hiScorePointsLabel = new CCLabel(SettingsService.Current.HiScorePoints.ToString(), "Arial", Theme.FontSize40, CCLabelFormat.SystemFont)
            {
                Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, VisibleBoundsWorldspace.MaxY/2 - 100),
                Color = Theme.ElementColors[3],
                HorizontalAlignment = CCTextAlignment.Center,
                VerticalAlignment = CCVerticalTextAlignment.Center,
                AnchorPoint = CCPoint.AnchorMiddle,
                Dimensions = ContentSize
            };

            AddChild(title);
            AddChild(pointsLabel);
            AddChild(hiScorePointsLabel);
            AddChild(scoreLabel);
            AddChild(hiScoreLabel);
        }

        void ConfigureMenuBar()
        {
            // The button sits 70 above the bottom edge; tapping it runs Scenes.RestartGame.
            var restart = WindowHelper.CreateRestartButton(Window, " Play again ");
            restart.Position = new CCPoint(VisibleBoundsWorldspace.MaxX/2, 70);
            restart.AnchorPoint = CCPoint.AnchorMiddleBottom;

            AddChild(restart);
        }
    }
}
