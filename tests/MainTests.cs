/*
 * Exercises the Main game scene: keyboard and touch input push or hold the rider, turn signals run
 * down the body segments, the head bonus, birds, the feather and the floor that ends the run.
 * Tests reach into gameEngine and other scripts by reflection to set timers, and they place
 * objects directly so that collisions happen at once instead of waiting for them. StartMain must
 * run before any helper that uses game or rider.
 */
using System;
using UnityEngine;
using Xunit;

public class MainTests : HostTest
{
	gameEngine game;
	GameObject rider;

	void StartMain(bool android = false)
	{
		Program.Start("Main", android);
		// The short wait lets the scene's start-up code run before its objects are looked up.
		Do("wait 0.1");
		game = Find("cabeza").GetComponent<gameEngine>();
		rider = Find("rider");
	}

	/// <summary>The next turn signal comes in the given number of seconds.</summary>
	void TurnIn(float seconds)
	{
		// The turn fires once tiempoSinGiro reaches delayGiro. For example, with tiempoSinGiro at
		// 3, TurnIn(1) sets the delay to 4, so the signal comes one second later.
		Field(game, "delayGiro").SetValue(game, (float)Field(game, "tiempoSinGiro").GetValue(game) + seconds);
	}

	void Place(GameObject placed, float x, float y)
	{
		placed.transform.position = new Vector3(x, y);
	}

	[Fact]
	public void RunWavesScoresAndSpeedsUp()
	{
		PlayerPrefs.SetFloat("bestV2", 7);
		StartMain();
		string shown = Do("wait 5");
		Assert.Contains("label puntos: 1 RGBA(255, 255, 255, 255)", shown);
		Assert.Contains("label mejor: Record 7", shown);
		// Head and tail sit at opposite heights on the wave.
		Assert.Equal(-Find("cola").transform.position.y, Find("cabeza").transform.position.y, 0.1);
		// The head's phase angle is recovered from its height on a wave of amplitude 1.5, and the
		// second body piece is expected to lag it by 45 degrees.
		float head = (float)Math.Asin(Find("cabeza").transform.position.y / 1.5) * 180 / (float)Math.PI;
		Assert.Equal(1.5 * Math.Sin((head - 45) * Math.PI / 180), Find("cuerpo2").transform.position.y, 1);
		// 5.1 seconds have passed since start, so a cloud starting at x 30 and moving 3 units a
		// second should be near 14.7.
		Assert.Equal(30 - 3 * 5.1, Find("nube").transform.position.x, 1);
		// Speed starts at 1, and the expected value is 306 increments of 0.0001 over the 5.1
		// seconds elapsed.
		Assert.Equal(1 + 0.0001 * 306, gameEngine.velocidad, 3);
	}

	[Fact]
	public void KeysPushHoldAndIdleSlidesBack()
	{
		StartMain();
		Animator anim = rider.GetComponent<Animator>();
		Rigidbody2D body = rider.GetComponent<Rigidbody2D>();
		Do("press RightArrow\nrelease RightArrow\nwait 0.05");
		Assert.Equal("avanzar", anim.state);
		Assert.True(body.velocity.x > 1);
		Do("press DownArrow\nwait 0.1");
		Assert.Equal("agarrarse", anim.state);
		Assert.True(rider.GetComponent<player>().holdState);
		// The hold lasts no more than four seconds even while the key stays down.
		Do("wait 4");
		Assert.False(rider.GetComponent<player>().holdState);
		Do("release DownArrow\nwait 3.8");
		float drift = body.velocity.x;
		Do("wait 0.5");
		Assert.Equal("resbalar", anim.state);
		// Once idle, the rider slides back and its speed stays within twice the earlier drift.
		Assert.True(body.velocity.x < 2 * drift);
	}

	[Fact]
	public void ShortTouchPushesLongTouchHolds()
	{
		StartMain(true);
		Do("touch\nlift\nwait 0.02");
		Assert.Equal("avanzar", rider.GetComponent<Animator>().state);
		// A touch that has lasted 0.15 s does not yet count as a hold; by 0.25 s it does.
		Do("wait 0.1\ntouch\nwait 0.15");
		Assert.False(rider.GetComponent<player>().holdState);
		Do("wait 0.1");
		Assert.Equal("agarrarse", rider.GetComponent<Animator>().state);
		Assert.True(rider.GetComponent<player>().holdState);
		Do("wait 4");
		Assert.False(rider.GetComponent<player>().holdState);
	}

	[Fact]
	public void TurnRunsDownTheBodyAndThrowsRiderWhoIsNotHolding()
	{
		StartMain();
		TurnIn(1);
		// A hint tap appears at (0, -3) before the turn signal arrives.
		Assert.Contains("manita (0.00, -3.00) tap", Do("wait 0.8"));
		Do("wait 0.45");
		Assert.Equal("cuerpo_l_giro", Find("cuerpo1").GetComponent<Animator>().state);
		// The turn reaches the segments one after another, so cuerpo1 has turned at 1.25 s while
		// cuerpo3 has not yet.
		Assert.Equal("", Find("cuerpo3").GetComponent<Animator>().state);
		Do("wait 0.9");
		Assert.Equal("cuerpo_l_giro", Find("cuerpo5").GetComponent<Animator>().state);
		Assert.Equal("", Find("cuello").GetComponent<Animator>().state);
		// A rider who is not holding slides off when the turn passes, and the game-over panel
		// follows within four seconds.
		Assert.Equal("resbalar", rider.GetComponent<Animator>().state);
		Assert.Contains("panel gameOver", Do("wait 4"));
	}

	[Fact]
	public void HoldingThroughATurnSpinsAndStaysOn()
	{
		StartMain();
		TurnIn(0.1f);
		Do("press DownArrow\nwait 0.4");
		Assert.Equal("girar", rider.GetComponent<Animator>().state);
		Do("wait 1");
		// A held rider spins with the turn and stays above -1 in height instead of falling.
		Assert.True(rider.transform.position.y > -1);
		Assert.DoesNotContain("panel gameOver", Do("release DownArrow\nwait 0.3"));
	}

	[Fact]
	public void TurnDelayIsTheNumberAfterTheSixthLetter()
	{
		Program.Start("Main");
		// Renaming the objects before the scene starts changes the delays the segments read from
		// their names: cuerpoX has no digits and turns with the signal, while cuerpo30 turns
		// between 5.95 and 6.15 seconds after it.
		Find("cuerpo5").name = "cuerpoX";
		Find("cuerpo3").name = "cuerpo30";
		Do("wait 0.1");
		game = Find("cabeza").GetComponent<gameEngine>();
		TurnIn(0.5f);
		Do("wait 0.55");
		Assert.Equal("cuerpo_l_giro", Find("cuerpoX").GetComponent<Animator>().state);
		Do("wait 5.9");
		Assert.Equal("", Find("cuerpo30").GetComponent<Animator>().state);
		Do("wait 0.2");
		Assert.Equal("cuerpo_l_giro", Find("cuerpo30").GetComponent<Animator>().state);
	}

	[Fact]
	public void HeadRaisesSpeedClimbsAndBonusScoresOffTheHead()
	{
		StartMain();
		// The rider is put one unit above the head at x 6 so that holding counts as being on the
		// head.
		Place(rider, 6, Find("cabeza").transform.position.y + 1);
		float speed = gameEngine.velocidad;
		string shown = Do("press DownArrow\nwait 1");
		// While on the head, speed is 2.5 times the previous value, and the score label turns
		// green.
		Assert.Equal(speed * 2.5, gameEngine.velocidad, 1);
		Assert.Contains("label puntos: 0 RGBA(189, 254, 170, 255)", shown);
		Assert.Contains("chispas (6.00, 1.00)", shown);
		Assert.Equal(8, gameEngine.altura, 0);
		Do("wait 11");
		// Height climbs about 8 per second and then flags bajar to start coming down.
		Assert.InRange(gameEngine.altura, 85, 92);
		Assert.True(gameEngine.bajar);
		Do("release DownArrow\nwait 2");
		Assert.False(player.enCabeza);
		Assert.Equal(speed, gameEngine.velocidad, 1);
		float score = game.getBest();
		// Letting go leaves the head, restores the speed and, a second later, adds a bonus of 5 to
		// the score with a new label colour; height then drops 2 per second.
		Assert.Contains("RGBA(204, 255, 0, 255)", Do("wait 1"));
		Assert.Equal(score + 5, game.getBest(), 0);
		float height = gameEngine.altura;
		Do("wait 1");
		Assert.Equal(height - 2, gameEngine.altura, 1);
	}

	[Fact]
	public void BirdsFlyRespawnAndHitTheRider()
	{
		StartMain();
		GameObject bird = Find("ave1");
		float x = bird.transform.position.x;
		Do("wait 1");
		// Birds move left at 7 times the game speed each second.
		Assert.Equal(x - 7 * gameEngine.velocidad, bird.transform.position.x, 1);
		Place(bird, rider.transform.position.x + 0.9f, rider.transform.position.y);
		Do("wait 0.04");
		Assert.False(bird.GetComponent<ave>().morir);
		// A bird that hits a rider who is not holding pushes the rider back and survives.
		Assert.True(rider.GetComponent<Rigidbody2D>().velocity.x < -1);
		bird = Find("ave2");
		Do("press DownArrow\nwait 0.1");
		Place(bird, rider.transform.position.x + 0.9f, rider.transform.position.y);
		Do("wait 0.1");
		// A rider who is holding kills the bird instead: its collider is turned off so it cannot
		// hit again, and it is rotated as it falls.
		Assert.True(bird.GetComponent<ave>().morir);
		Assert.False(bird.GetComponent<BoxCollider2D>().enabled);
		Assert.NotEqual(0, bird.transform.eulerAngles.z);
		Place(bird, -60.5f, 10);
		Do("wait 0.02");
		// Past the left edge, a dead bird respawns at x 24 at a random height from 3 to 60, alive
		// and with its collider back on.
		Assert.Equal(24, bird.transform.position.x, 0);
		Assert.InRange(bird.transform.position.y, 3, 60);
		Assert.False(bird.GetComponent<ave>().morir);
		Assert.True(bird.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void FeatherDriftsInSlowsTheGameAndGoesWithTheRun()
	{
		StartMain();
		GameObject feather = Find("pluma");
		pluma script = feather.GetComponent<pluma>();
		// The first delay and the height are random within these ranges.
		Assert.InRange((float)Field(script, "delay").GetValue(script), 19.9f, 50);
		Assert.InRange(feather.transform.position.y, -0.5f, 0.8f);
		// A zero delay makes the feather fly in at once from x 20, at 5 times the game speed.
		Field(script, "delay").SetValue(script, 0f);
		Do("wait 1");
		Assert.Equal(20 - 5 * gameEngine.velocidad, feather.transform.position.x, 1);
		float speed = gameEngine.velocidad;
		Place(feather, rider.transform.position.x + 0.7f, rider.transform.position.y);
		// The script keeps its own x in posX, so it is set together with the position for the
		// feather to stay where it was placed.
		Field(script, "posX").SetValue(script, feather.transform.position.x);
		Do("wait 0.05");
		// Touching the feather cuts speed by 0.25, halves the time scale for about two seconds and
		// sets the next delay in the 29.9 to 60 range.
		Assert.Equal(speed - 0.25, gameEngine.velocidad, 2);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.InRange((float)Field(script, "delay").GetValue(script), 29.9f, 60);
		Do("wait 2");
		Assert.Equal(1, Time.timeScale);
		game.setGameOver(true);
		Do("wait 0.05");
		// Game over removes the feather from the scene.
		Assert.DoesNotContain(Engine.objects, o => o.name == "pluma");
	}

	[Fact]
	public void ReachingTheFloorEndsTheRunAndSavesTheBest()
	{
		StartMain();
		Field(game, "tiempo").SetValue(game, 42.5f);
		// Falling to y -8 reaches the floor and ends the run.
		Place(rider, 0, -8);
		string shown = Do("wait 0.5");
		// A time of 42.5 s is submitted and saved as a best of 42, the rider is frozen as
		// kinematic, and the end camera shows.
		Assert.Contains("leaderboard leaderboard_best_scores: submitted 42", shown);
		Assert.Contains("camera camaraFin", shown);
		// The result panel and its labels come only about a second later.
		Assert.DoesNotContain("panel gameOver", shown);
		Assert.DoesNotContain("rider (", shown);
		Assert.True(rider.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(42, PlayerPrefs.GetFloat("bestV2"));
		shown = Do("wait 1");
		Assert.Contains("label score: 42", shown);
		Assert.Contains("label best: 42", shown);
	}

	[Fact]
	public void LowerScoreKeepsTheSavedBest()
	{
		PlayerPrefs.SetFloat("bestV2", 100);
		StartMain();
		Place(rider, 0, -8);
		string shown = Do("wait 1.5");
		// The leaderboard gets the saved best of 100, not the lower run score of 0.
		Assert.Contains("submitted 100", shown);
		Assert.Contains("label score: 0", shown);
		Assert.Contains("label best: 100", shown);
		Assert.Equal(100, PlayerPrefs.GetFloat("bestV2"));
	}

	[Fact]
	public void AfterTheRunRetryOrGoBackToMenu()
	{
		StartMain();
		Do("click reintentar\nwait 0.1");
		// Retry does nothing while the run is going, so the same rider object remains.
		Assert.Same(rider, Find("rider"));
		Place(rider, 0, -8);
		Do("wait 1.5");
		Time.timeScale = 0.5f;
		Do("click reintentar");
		string shown = Do("wait 0.1");
		// After the run, retry reloads the scene at normal speed even if time was slowed, creating
		// a new rider.
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("rider (", shown);
		Assert.DoesNotContain("panel gameOver", shown);
		Place(Find("rider"), 0, -8);
		Assert.Contains("== Menu", Do("wait 1.5\nclick menu\nwait 0.1"));
	}

	[Fact]
	public void SceneryCloudsRainSkyAndHeadBonusFlag()
	{
		StartMain();
		// The front cloud is half transparent, the rain draws on the ForeGround layer and the sky
		// moves right one unit per second.
		Assert.Equal(128, ((Color32)Find("nubeFront").GetComponent<SpriteRenderer>().color).a);
		Assert.Equal("ForeGround", Find("lluvia").GetComponent<Renderer>().sortingLayerName);
		float sky = Find("cielo").transform.position.x;
		Do("wait 1");
		Assert.Equal(sky + 1, Find("cielo").transform.position.x, 1);
		enCabeza head = Find("cabeza").GetComponent<enCabeza>();
		Assert.False((bool)Field(head, "enBonus").GetValue(head));
		Place(rider, 6, Find("cabeza").transform.position.y + 1);
		Do("wait 0.05");
		// enBonus turns on once the rider sits on the head.
		Assert.True((bool)Field(head, "enBonus").GetValue(head));
	}
}
