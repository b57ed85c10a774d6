// Stand-in for Microsoft.AppCenter with its Analytics and Crashes services: Start records the
// secret and services; an analytics event is written as one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }
        internal static Type[] Services { get; private set; } = new Type[0];

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Services = services;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Dropped unless AppCenter was started with Analytics.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!AppCenter.Services.Contains(typeof(Analytics)))
            {
                return;
            }
            var values = properties == null ? "" : " " + string.Join(" ", properties.Select(p => p.Key + "=" + p.Value));
            Console.WriteLine("analytics: " + name + values);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
