// Stand-in for Unity's ad service (UnityEngine.Advertisements): no network here. Initialize readies one ad,
// Show uses it up and reports the result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready;

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode) { ready = true; }
		public static bool isReady() { return ready; }
		public static void Show() { Show(null, null); }

		public static void Show(string zoneId, ShowOptions options)
		{
			bool shown = ready;
			ready = false;
			if (shown)
			{
				Console.WriteLine("advertisement shown");
				if (options != null && options.pause)
					Console.WriteLine("game paused");
			}
			if (options != null && options.resultCallback != null)
				options.resultCallback(shown ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
