/*
 * Defines data shapes for leaderboard replies: a list of top name-and-score records, and the
 * result of adding a score, each with an Error string.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Refit;

namespace LuauBoardGame.Common
{
    public class LeaderboardResponse
    {
        public Record[] Top { get; set; }
        public string Error { get; set; }
    }

    public class Record
    {
        public long Score { get; set; }
        public string Name { get; set; }
    }

    public class AddScoreResponse
    {
        public string Error { get; set; }
        public string ScoreId { get; set; }
    }
}
