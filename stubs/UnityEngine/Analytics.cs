// Stand-in for Unity Analytics (UnityEngine.Analytics): custom events are only written to the log.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string eventName, IDictionary<string, object> eventData)
        {
            StringBuilder line = new StringBuilder("[analytics] " + eventName);

            if (eventData != null)
            {
                foreach (KeyValuePair<string, object> pair in eventData)
                {
                    line.Append(" " + pair.Key + "=" + pair.Value);
                }
            }

            Debug.Log(line.ToString());
            // Always Ok, unlike Unity, which can also return errors such as TooManyItems.
            return AnalyticsResult.Ok;
        }
    }
}
