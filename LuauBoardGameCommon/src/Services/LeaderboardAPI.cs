/*
 * Static wrappers that build a new Refit client for the score server on each call and pass along
 * the fixed API key.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace LuauBoardGame.Common.Services
{
    public static class LeaderboardAPI
    {
        /// <summary>
        /// Read on every access, so a set LEADERBOARD_API_HOST environment variable overrides the
        /// default host for each request.
        /// </summary>
        static string ApiHost => System.Environment.GetEnvironmentVariable("LEADERBOARD_API_HOST") ?? "https://scores.example";
        internal const string ApiKey = "YOUR_API_KEY";

        public static async Task<LeaderboardResponse> GetTopPlayers(int howMany = 7)
        {
            var api = RestService.For<ICustomLeaderboardAPI>(ApiHost);
            return await api.Top(howMany, ApiKey);
        }

        public static async Task<AddScoreResponse> PostNewScore(string name, string id, long score)
        {
            var api = RestService.For<ICustomLeaderboardAPI>(ApiHost);
            return await api.AddScore(name, id, score, ApiKey);
        }
    }
}
