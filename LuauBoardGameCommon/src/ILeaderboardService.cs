/*
 * Contract for a leaderboard: initialize, report sign-in state, submit an integer score.
 */
using System.Threading.Tasks;

namespace LuauBoardGame.Common
{
    public interface ILeaderboardService
    {
        Task Init();
        bool IsAuthenticated { get; }
        Task SubmitScore(int score);
    }
}
