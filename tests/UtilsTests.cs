/*
 * Checks the Utils screen helpers against a 1920×1080 screen scaled from a 960×640 design size,
 * the back-key check across frames, and the internet flag against reachability.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class UtilsTests
	{
		[Fact]
		public void ScreenHelpersScaleFromTheDesignSize()
		{
			Screen.width = 1920;
			Screen.height = 1080;
			try
			{
				Assert.Equal(960f, Utils.getX(480), 3);
				Assert.Equal(540f, Utils.getY(320), 3);
				Assert.Equal(Utils.getX(480), Utils.percX(480), 3);
				Assert.Equal(Utils.getY(320), Utils.percY(320), 3);
				// Screen aspect over design aspect, about 1.185; x values stretch by it while y
				// values stay unchanged.
				float factor = 640f / 960f * 1920f / 1080f;
				Vector3 v = Utils.getVector3(new Vector3(3, 2, 1));
				Assert.Equal(3 * factor, v.x, 3);
				Assert.Equal(2f, v.y);
				var go = new GameObject("Background");
				go.transform.localScale = new Vector3(1, 1, 1);
				go.transform.localPosition = new Vector3(2, 5, 0);
				Assert.Equal(factor, Utils.getMultiObjectX(go.transform), 3);
				Assert.Equal(960f / 640f * 1920f / 1080f, Utils.getMultiObjectY(go.transform), 3);
				Assert.Equal(2 * factor, Utils.getMultiObjPosX(2), 3);
				Utils.makeMultiresObject(go.transform);
				Assert.Equal(factor, go.transform.localScale.x, 3);
				Assert.Equal(1f, go.transform.localScale.y);
				Assert.Equal(2 * factor, go.transform.localPosition.x, 3);
				Assert.Equal(5f, go.transform.localPosition.y);
			}
			finally
			{
				// Restores the 960×640 size so tests run afterward see the design size.
				Screen.width = 960;
				Screen.height = 640;
			}
		}

		[Fact]
		public void BackKeyIsSeenInTheFrameAfterThePressAndInternetFollowsReachability()
		{
			new Session();
			var utils = new Utils();
			Assert.False(utils.isBackKeyPressed());
			// The press is not seen until a frame is stepped, and it is gone one frame later.
			EngineHost.PressKey(KeyCode.Escape);
			Assert.False(utils.isBackKeyPressed());
			EngineHost.Frame();
			Assert.True(utils.isBackKeyPressed());
			EngineHost.Frame();
			Assert.False(utils.isBackKeyPressed());
			Assert.Equal(Application.internetReachability != NetworkReachability.NotReachable, Utils.isInternetConnected());
		}
	}
}
