/*
 * Declares a single callback for an implementer to handle game exit.
 */
namespace LuauBoardGame.Common
{
    public interface ILifecycleTracker
    {
        void OnGameExit();
    }
}
