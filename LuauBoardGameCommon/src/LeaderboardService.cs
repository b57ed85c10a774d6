/*
 * Gives the player a leaderboard identity stored in settings and posts scores under it; Init
 * creates a default name and random id once, and IsAuthenticated only checks that an id exists.
 */
using System;
using System.Threading.Tasks;
using LuauBoardGame.Common.Services;
using Refit;
using Newtonsoft;
using Newtonsoft.Json;

namespace LuauBoardGame.Common
{
    public class LeaderboardService: ILeaderboardService{
        public bool IsAuthenticated
        {
            get
            {
                return SettingsService.Current.UserId != null;
            }
        }

        public Task Init()
        {
            if (IsAuthenticated) return Task.FromResult(true);
            SettingsService.Current.Name = "Player";
            SettingsService.Current.UserId = Guid.NewGuid().ToString();
            SettingsService.Save();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Any failure from the post is swallowed, so a lost score goes unnoticed; before Init the
        /// user id sent may be null.
        /// </summary>
        public async Task SubmitScore(int score){
            try {
                await LeaderboardAPI.PostNewScore (SettingsService.Current.Name, SettingsService.Current.UserId, score);
            } catch (Exception) {
            }
        }
    }
}
