/*
 * Refit interface for the score server's two HTTP calls: a GET for top scores and a POST adding
 * one score, each with an X-API-KEY header.
 */
using System.Threading.Tasks;
using Refit;

namespace LuauBoardGame.Common.Services
{
    public interface ICustomLeaderboardAPI
    {
        [Get("/topAll")]
        [Headers("User-Agent: Luau")]
        Task<LeaderboardResponse> Top(int top, [Header("X-API-KEY")] string apiKey);

        [Headers("User-Agent: Luau")]
        [Post("/addScore")]
        Task<AddScoreResponse> AddScore(string name, string userId, long score, [Header("X-API-KEY")] string apiKey);
    }

    
}
