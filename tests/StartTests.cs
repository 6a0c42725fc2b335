/*
 * Checks the game's opening through a fresh Session: the splash shows at start, ads are requested
 * within 2.4 seconds, and the main menu appears only once 2.5 seconds have passed; malformed or
 * unresolvable commands each print their reason without halting play.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheSplashThenTheMainMenuWithAdsAsked()
		{
			var s = new Session();
			Assert.Contains("scene: Splash", s.Output);
			// At 2.4 seconds the menu must not show yet; the next 0.1-second wait crosses the
			// 2.5-second switch.
			string early = s.Do("wait 2.4");
			Assert.Contains("AdNetwork.loadAdNetwork", early);
			Assert.DoesNotContain("scene: MainMenuScene", early);
			Assert.Contains("scene: MainMenuScene", s.Do("wait 0.1"));
		}

		[Fact]
		public void LinesTheHostCannotCarryOutSayWhyAndPlayGoesOn()
		{
			var s = new Session();
			Assert.Contains("unknown command: jump", s.Do("jump"));
			Assert.Contains("usage: wait SECONDS", s.Do("wait 2,5x"));
			Assert.Contains("no object named Nobody", s.Do("show Nobody"));
			Assert.Contains("no script class Nothing", s.Do("click Nothing.Run"));
			Assert.Contains("SplashScript has no public method Fly", s.Do("click SplashScript.Fly"));
			Assert.Contains("no active MainMenuScript in the scene", s.Do("click MainMenuScript.PlayButton"));
			Assert.Contains("usage: move NAME X Y Z", s.Do("move Splash 1 two 3"));
			Assert.Contains("Splash has no collider", s.Do("touch Splash Splash"));
			// Only this wait advances time, so the menu arriving at 2.5 seconds shows the rejected
			// lines left the splash timer running.
			Assert.Contains("scene: MainMenuScene", s.Do("wait 2.5"));
		}
	}
}
