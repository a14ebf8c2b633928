// Stands in for the engine's Social API (an achievements service): it keeps what was reported.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		public static Dictionary<string, double> reported = new Dictionary<string, double>();

		public static void ReportProgress(string id, double progress, Action<bool> callback)
		{
			reported[id] = progress;
			EngineHost.Record("achievement " + id);
			if (callback != null) callback(true);
		}

		public static void ShowAchievementsUI() { EngineHost.Record("achievements shown"); }
	}
}
