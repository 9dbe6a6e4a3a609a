/*
 * Sends a "LoadVideo" analytics event that carries the given path under the key "path".
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsHelper
{
	public static void LoadVideoEvent(string path)
	{
		Analytics.CustomEvent("LoadVideo", new Dictionary<string, object> { { "path", path } });
	}
}
