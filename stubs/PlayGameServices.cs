// Stand-in for the Play Games plugin: sign-in, the best score of each leaderboard and the
// achievements panel, kept in memory and printed; no game service is reached.
using System;
using System.Collections.Generic;

public static class PlayGameServices
{
	public static bool signedIn;
	public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	public static void authenticate()
	{
		signedIn = true;
		Console.WriteLine("Play Games: signed in");
	}

	public static bool isSignedIn() => signedIn;

	public static void submitScore(string leaderboardId, long score)
	{
		if (!bestScores.TryGetValue(leaderboardId, out var best) || score > best)
			bestScores[leaderboardId] = score;
	}

	public static void showLeaderboard(string leaderboardId) =>
		Console.WriteLine($"Play Games: leaderboard {leaderboardId}, best score {bestScores.GetValueOrDefault(leaderboardId)}");

	public static void showAchievements() => Console.WriteLine("Play Games: achievements");
}

public static class GSConfig
{
	public const string LB_1 = "leaderboard_1";
}
