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
			string early = s.Do("wait 2.4");
			Assert.Contains("AdNetwork.loadAdNetwork", early);
			Assert.DoesNotContain("scene: MainMenuScene", early);
			Assert.Contains("scene: MainMenuScene", s.Do("wait 0.1"));
		}
	}
}
