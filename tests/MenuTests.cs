/*
 * Checks the Menu scene: the title snake's pieces bob on a sine wave with increasing lag, and Play
 * slides the snake and makes the rider jump before Main loads. Further tests cover the saved best,
 * the tutorial switch kept in PlayerPrefs "tut", and the buttons for the leaderboard, the
 * mini-game and ads.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void IntroRipplesAndPlaySlidesPushesThenLoadsMain()
	{
		Program.Start("Menu");
		Assert.Contains("analytics: tracking started", Do("wait 0.5"));
		string[] pieces = { "cabeza", "cuello", "cuerpo_l", "cuerpo_m", "cuerpo_s", "cola" };
		int[] phases = { 0, -20, -40, -60, -80, -90 };
		// After 0.5 s each piece sits at sin(100 + phase) degrees, with each piece trailing the
		// head by up to 90 degrees.
		for (int i = 0; i < pieces.Length; i++)
			Assert.Equal(Math.Sin((100 + phases[i]) * Math.PI / 180), Find(pieces[i]).transform.position.y, 3);
		Do("click jugar\nwait 1");
		// Play slides the head to x 10 while the tail stays at 0, makes the rider jump after about
		// two seconds and loads Main after about three.
		Assert.Equal(10, Find("cabeza").transform.position.x, 1);
		Assert.Equal(0, Find("cola").transform.position.x, 1);
		Assert.Equal("", Find("rider").GetComponent<Animator>().state);
		Do("wait 1.1");
		Assert.Equal("salto", Find("rider").GetComponent<Animator>().state);
		Assert.Contains("== Main", Do("wait 1"));
	}

	[Fact]
	public void BestScoreShowsSavedValueOrZero()
	{
		Program.Start("Menu");
		Assert.Contains("label mejor: 0 ", Do("wait 0.1"));
		PlayerPrefs.SetFloat("bestV2", 42);
		Program.Start("Menu");
		Assert.Contains("label mejor: 42 ", Do("wait 0.1"));
	}

	[Fact]
	public void TutorialSwitchFlipsAndSaves()
	{
		Program.Start("Menu");
		// The switch starts on (green, saved as 1), turns red and saves 0 when clicked, and the
		// choice survives a reload.
		Assert.Contains("button tut RGBA(0, 255, 0, 255)", Do("wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("tut"));
		Assert.Contains("button tut RGBA(255, 0, 0, 255)", Do("click tut\nwait 0.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("tut"));
		Program.Start("Menu");
		Assert.Contains("button tut RGBA(255, 0, 0, 255)", Do("wait 0.1"));
		Do("click tut");
		Assert.Equal(1, PlayerPrefs.GetInt("tut"));
	}

	[Fact]
	public void LeaderboardButtonShowsLeaderboard()
	{
		Program.Start("Menu");
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID:", Do("wait 0.1\nclick puntajes"));
	}

	[Fact]
	public void MiniGameButtonLoadsCubetazoAtNormalSpeed()
	{
		Program.Start("Menu");
		Time.timeScale = 0.5f;
		Assert.Contains("== Cubetazo", Do("wait 0.1\nclick cubetazo\nwait 0.1"));
		// Loading the mini-game resets a slowed time scale to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AdButtonShowsReadyAdWithGamePaused()
	{
		Program.Start("Menu");
		Assert.Contains("GUI button: Show Ad", Do("wait 0.1"));
		string shown = Do("click Show Ad\nwait 0.1");
		// Showing an ad pauses the game, and the button reads Waiting... until the ad finishes.
		Assert.Contains("advertisement shown\ngame paused", shown);
		Assert.Contains("GUI button: Waiting...", shown);
	}

	[Fact]
	public void BackgroundSnakeCrossesAndTurnsPastThirty()
	{
		Program.Start("Menu");
		Transform snake = Find("serpiente").transform;
		Do("wait 1");
		Assert.Equal(6, snake.position.x, 1);
		snake.position = new Vector3(30.5f, 0);
		Do("wait 0.5");
		// Past x 30 the snake turns 180 degrees and heads back left, moving 3 units in half a
		// second.
		Assert.Equal(27.5f, snake.position.x, 1);
		Assert.InRange(snake.position.y, -1, 1.5f);
		Assert.Equal(180, snake.eulerAngles.y);
	}
}
