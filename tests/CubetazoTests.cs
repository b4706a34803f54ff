/*
 * Checks the Cubetazo scene through the host: a timed sequence moves the "lucks" animator through
 * talking, idle, wetting, freezing and frozen states, with sounds and particles printed along the
 * way, and the repeat and donate buttons appear only at the end. A click on the bucket jumps the
 * sequence straight to the wetting step. State reads the current animator state so that each step
 * can be checked after a wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CubetazoTests : HostTest
{
	static string State()
	{
		return Find("lucks").GetComponent<Animator>().state;
	}

	[Fact]
	public void TimelineTalksSplashesFreezesThenOffersButtons()
	{
		Program.Start("Cubetazo");
		// Times are cumulative across calls. The dialogue sound starts within the first half
		// second, and talking is checked at 1.5 s, idle at 11.5 s, wetting at 12.5 s and freezing
		// at 13.5 s.
		Assert.Contains("sound: dialogo1", Do("wait 0.5"));
		Do("wait 1");
		Assert.Equal("hablar", State());
		Do("wait 10");
		Assert.Equal("idle", State());
		string shown = Do("wait 1");
		Assert.Equal("mojar", State());
		Assert.Contains("sound: cubetazo", shown);
		Assert.Contains("agua (", shown);
		shown = Do("wait 1");
		Assert.Equal("helar", State());
		Assert.Contains("pez (", shown);
		Assert.Contains("charco (", shown);
		// The freezing step plays no sound of its own; only the earlier step prints the bucket
		// sound.
		Assert.DoesNotContain("sound:", shown);
		// At 16.5 s the frozen state is reached and the dialogue has stopped, but the buttons show
		// only by 18.5 s.
		Assert.DoesNotContain("button repetir", Do("wait 3"));
		Assert.Equal("congelar", State());
		Assert.False(Find("dialogo1").GetComponent<AudioSource>().isPlaying);
		shown = Do("wait 2");
		Assert.Contains("button repetir", shown);
		Assert.Contains("button donar", shown);
	}

	[Fact]
	public void BackgroundShowsOnAboutHalfTheLoads()
	{
		int shown = 0;
		// The background is enabled at random per load, so 40 loads with a wide 5 to 35 range keep
		// the check from failing by chance.
		for (int load = 0; load < 40; load++)
		{
			Program.Start("Cubetazo");
			Do("wait 0.02");
			shown += Find("bg").GetComponent<Renderer>().enabled ? 1 : 0;
		}
		Assert.InRange(shown, 5, 35);
	}

	[Fact]
	public void BucketWetsAtOnceAndOnlyOnce()
	{
		Program.Start("Cubetazo");
		Do("wait 2\nclick cubeta");
		Assert.Equal("Cubeta", Find("cubeta").GetComponent<dfButton>().BackgroundSprite);
		string shown = Do("wait 0.5");
		// A click plays the splash sound and the scream together, and it cuts the dialogue short.
		Assert.Contains("sound: cubetazo\nsound: aaaah", shown);
		Assert.Contains("agua (", shown);
		Assert.False(Find("dialogo1").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("mojar", State());
		// A second click on the bucket plays nothing, so the bucket fires once per run.
		Assert.DoesNotContain("sound:", Do("click cubeta\nwait 0.6"));
		Assert.Equal("helar", State());
		Assert.Contains("pez (", Do("wait 3.95"));
		Assert.Equal("congelar", State());
		Assert.DoesNotContain("button repetir", Do("wait 0.5"));
		Assert.Contains("button repetir", Do("wait 0.5"));
	}

	[Fact]
	public void DonateOpensPageAndReplayRestartsWhileHiddenButtonsDoNothing()
	{
		Program.Start("Cubetazo");
		// Buttons clicked before they are shown neither open the page nor restart the scene, and
		// the talking continues.
		Assert.DoesNotContain("open URL", Do("wait 1\nclick donar\nclick repetir\nwait 0.1"));
		Assert.Equal("hablar", State());
		Do("wait 17.5");
		Assert.Contains("open URL: http://www.alsa.org/", Do("click donar"));
		Do("click repetir\nwait 0.1");
		// Replay reloads the scene, so the animator is back to its empty initial state and the
		// buttons are hidden again.
		Assert.Equal("", State());
		Assert.False(Find("repetir").GetComponent<dfButton>().IsVisible);
	}
}
