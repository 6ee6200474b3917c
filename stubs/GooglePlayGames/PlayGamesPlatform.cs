// Stand-in for Play Games (a sign-in service, not rebuilt): it keeps the steps of each
// achievement and the best score of each leaderboard, and answers every callback with true.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
		public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			int total;
			achievementSteps.TryGetValue(id, out total);
			achievementSteps[id] = total + steps;
			Debug.Log("[play games] achievement " + id + " +" + steps);
			if (callback != null)
				callback(true);
		}

		public void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			long best;
			if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
				bestScores[leaderboardId] = score;
			Debug.Log("[play games] score " + score + " on " + leaderboardId);
			if (callback != null)
				callback(true);
		}
	}
}
