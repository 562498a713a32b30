// Stand-in for the studio SDK's AppsFlyer entry (Percent.AppsFlyer.Startup): each event writes one line,
// e.g. "[appsflyer] Fraud StageStart".
using System;

namespace Percent.AppsFlyer
{
    public class Startup
    {
        public static Startup Instance { get; } = new Startup();

        public void SendEventByAppsFlyer(string eventName, string value)
        {
            Console.WriteLine("[appsflyer] " + eventName + " " + value);
        }
    }
}
