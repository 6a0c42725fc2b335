// Stand-in for the engine's ad service (UnityEngine.Advertisements). No ad service is here: no ad
// is ever ready and nothing is shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string appId, bool testMode) { Debug.Log("Advertisement.Initialize: no ad service is here"); }

		public static bool isReady() { return false; }

		public static void Show() { Debug.Log("Advertisement.Show: no ad service is here"); }
	}
}
