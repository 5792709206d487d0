/*
 * Times named sections of code and writes their durations to the debug log, but only while the
 * Measure registry value is true. Start records the current time under a key, and a later Stop
 * with the same key logs the elapsed time. The parameterless overloads use the key "default".
 */
namespace EPortoCoreLib.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class Measurement
    {
        private static Dictionary<string, DateTime> requestStart;
        private static Dictionary<string, DateTime> RequestStart
        {
            get
            {
                if (requestStart == null)
                {
                    requestStart = new Dictionary<string, DateTime>();
                }
                return requestStart;
            }
            set
            {
                requestStart = value;
            }
        }

        private static bool? active;
        private static bool Active
        {
            get
            {
                // A value found in the registry is cached. While the value is missing the result
                // is false, and the registry is read again on the next call.
                bool result = false;
                if (active.HasValue)
                {
                    result = active.Value;
                }
                else
                {
                    bool? active = new RegistryWrapper().LoadBoolAddin("Measure");
                    if (active.HasValue)
                    {
                        result = active.Value;
                        Measurement.active = active;
                        Log.Debug(string.Format(CultureInfo.CurrentCulture, "Using Measurement active from Registry ({0})", result));
                    }
                }
                return result;
            }
        }

        public static void Start()
        {
            if (Active)
            {
                Start("default");
            }
        }

        public static void Start(string key)
        {
            if (Active) 
            {
                Log.Debug(String.Format("Start measurement ({0})", key));
                // Starting a key again replaces its start time, so the next Stop measures from the
                // latest Start.
                if (RequestStart.ContainsKey(key))
                {
                    RequestStart[key] = DateTime.Now;
                }
                else
                {
                    RequestStart.Add(key, DateTime.Now);
                }
            }
        }

        public static void Stop()
        {
            if (Active)
            {
                Stop("default");
            }
        }

        public static void Stop(string key)
        {
            if (Active) 
            {
                // Throws when measuring is on and the key was never started. The entry is kept
                // after Stop, so repeated Stop calls all measure from the same Start.
                if (String.IsNullOrEmpty(key) || !RequestStart.ContainsKey(key))
                {
                    throw new ArgumentException("Measurement failed");
                }
                TimeSpan estimatedRequestTime = DateTime.Now - RequestStart[key];
                // The TimeSpan prints as hh:mm:ss.fffffff; a request of 1.25 seconds shows as
                // 00:00:01.2500000.
                Log.Debug(String.Format("{0} estimated request time: {1}", key, estimatedRequestTime));
            }
        }

        public Measurement() { }
    }
}
