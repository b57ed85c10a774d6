/*
 * Plays the splash animation. Four small colored bars stacked at the screen center move over half
 * a second to four slots from top to bottom while scaling up. After a half-second delay that runs
 * alongside them, the scene fades to the first tutorial.
 */
using CocosSharp;
using Microsoft.Xna.Framework;

namespace LuauBoardGame.Common
{
    public class SplashLayer: CCLayer
    {
        protected override void AddedToScene()
        {
            base.AddedToScene();

            var center = new CCPoint(VisibleBoundsWorldspace.MaxX / 2, VisibleBoundsWorldspace.MaxY / 2);

            // The starting stack, top to bottom, is node1 at center+10, node2 at center, node3 at
            // center-10 and node4 at center-20. Each bar is bottom-anchored and 10 high, so
            // together they fill center-20 to center+20 with no gaps.
            var node1 = new ColorNode(new CCSize(40, 10), Theme.ElementColors[3])
            {
                Position = center + new CCPoint(0, 10),
                AnchorPoint = CCPoint.AnchorMiddleBottom
            };


            var node2 = new ColorNode(new CCSize(40, 10), Theme.ElementColors[0])
            {
                Position = center,
                AnchorPoint = CCPoint.AnchorMiddleBottom
            };


            var node3 = new ColorNode(new CCSize(40, 10), Theme.ElementColors[2])
            {
                Position = center - new CCPoint(0, 10),
                AnchorPoint = CCPoint.AnchorMiddleBottom
            };


            var node4 = new ColorNode(new CCSize(40, 10), Theme.ElementColors[1])
            {
                Position = center - new CCPoint(0, 20),
                AnchorPoint = CCPoint.AnchorMiddleBottom
            };

            AddChild(node1);
            AddChild(node2);
            AddChild(node3);
            AddChild(node4);

            var height = VisibleBoundsWorldspace.MaxY / 4;
            var width = VisibleBoundsWorldspace.MaxX;
            var centerX = VisibleBoundsWorldspace.MaxX/2;

            // The slots keep the same top-to-bottom order. For a visible height of 1000, height is
            // 250, so the bottoms land at 750, 500, 250 and 0.
            var positions = new[]
            {
                new CCPoint(centerX, VisibleBoundsWorldspace.MaxY - height * 1),
                new CCPoint(centerX, VisibleBoundsWorldspace.MaxY - height * 2),
                new CCPoint(centerX, height * 1),
                new CCPoint(centerX, height * 0)
            };

            var nodes = new CCNode[]
            {
                node1,
                node2,
                node3,
                node4
            };


            // These become scale factors: the visible width and a quarter of the height, each
            // times CCSprite's default texel-to-content ratio.
            var targetHeight = height*CCSprite.DefaultTexelToContentSizeRatios.Height;
            var targetWidth = width*CCSprite.DefaultTexelToContentSizeRatios.Width;
            for (var i = 0; i < nodes.Length; i++)
            {
                var node = nodes[i];
                var position = positions[i];

                var moveTo = new CCMoveTo(0.5f, position);
                var scaleTo = new CCScaleTo(0.5f, targetWidth, targetHeight);

                // Move and scale run together over the same 0.5 seconds.
                node.RunActions(new CCSpawn(scaleTo, moveTo));
            }

            // This delay runs in parallel with the bar animations, so the 0.5-second fade starts
            // as they finish.
            RunAction(new CCSequence(new CCDelayTime(0.5f), new CCCallFunc(() =>
            {
                Static.SharedWindow.DefaultDirector.ReplaceScene(new CCTransitionFade(0.5f, Scenes.Tutorial1()));
            })));
        }
    }
}
