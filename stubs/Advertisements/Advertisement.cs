// Stand-in for the engine's ads service (UnityEngine.Advertisements): it shows nothing and reaches
// no network. It is ready once initialized; Show reports Finished to the callback when ready and
// Failed when not.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		static Advertisement()
		{
			Host.Restarted += () => initialized = false;
		}

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static bool IsReady(string placementId)
		{
			return initialized;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string placementId)
		{
			Show(placementId, null);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
