// Stand-in for the ads, more-games and share SDK: it prints what it would show. The more-games
// view closes at once, so WebViewTest.ismoreGamesShowing stays false unless something sets it.
using System;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();

	public const string MENU_page = "menu";
	public const string LEVELCOMPLETE_page = "levelcomplete";
	public const string LEVELFAIL_page = "levelfail";
	public const string OTHER_page = "other";

	public void runActions(string page) => Console.WriteLine("ads: page actions for " + page);

	public static void moreGames() => Console.WriteLine("ads: more-games view opened");
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing;
}

public static class GameConfigs2015
{
	public static void shareNew() => Console.WriteLine("share: share dialog opened");
}
