namespace LuauBoardGame.Common
{
    public class Constants
    {
        public const float EffectsVolume = 0.3f;
        public const int DefaultMoves = 15;
        /// <summary>
        /// Number of moves needed to earn a wildcard element.
        /// </summary>
        public const int MovesRequiredToGetSuperNode = 5;
    }
}
