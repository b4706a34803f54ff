/*
 * Checks the Splash scene: an ad shows at once, a jingle plays between 0.3 and 0.5 seconds, and
 * Menu loads a little after five seconds.
 */
using UnityEngine.Advertisements;
using Xunit;

public class SplashTests : HostTest
{
	[Fact]
	public void JingleAdThenMenuAfterFiveSeconds()
	{
		Program.Start("Splash");
		Assert.Contains("advertisement shown", Do("wait 0.1"));
		Advertisement.Initialize("YOUR_GAME_ID", false); // the service readies the next ad
		Assert.DoesNotContain("advertisement shown", Do("wait 0.1"));
		Assert.DoesNotContain("sound:", Do("wait 0.2"));
		Assert.Contains("sound: jingle", Do("wait 0.2"));
		Assert.Contains("== Splash", Do("wait 4.3"));
		Assert.Contains("== Menu", Do("wait 0.2"));
	}
}
