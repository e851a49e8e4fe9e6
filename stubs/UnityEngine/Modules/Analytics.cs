// Stand-in for UnityEngine.Analytics: CustomEvent sends nothing anywhere; each event (name and a copy of its data) is
// kept in Analytics.SentEvents, in order, so a test can read what would have been sent, and the answer is Ok.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok = 0,
		NotInitialized = 1,
		AnalyticsDisabled = 2,
		TooManyItems = 3,
		SizeLimitReached = 4,
		TooManyRequests = 5,
		InvalidData = 6,
		UnsupportedPlatform = 7
	}

	public static class Analytics
	{
		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> SentEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();

		public static AnalyticsResult CustomEvent(string customEventName)
		{
			return CustomEvent(customEventName, null);
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Dictionary<string, object> copy = new Dictionary<string, object>();
			if (eventData != null)
				foreach (KeyValuePair<string, object> kv in eventData) copy[kv.Key] = kv.Value;
			SentEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(customEventName, copy));
			return AnalyticsResult.Ok;
		}
	}
}
