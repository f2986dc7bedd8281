// Plain stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): each call writes one log
// line; nothing is sent anywhere.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void Event(string eventId)
        {
            Console.WriteLine("[umeng] event " + eventId);
        }
    }

    public static class GA
    {
        public enum PaySource
        {
            移动,
            联通,
            电信,
            不知道,
        }

        public static void Pay(double cash, PaySource source, double coin)
        {
            Console.WriteLine("[umeng] pay " + cash + " " + source + " " + coin);
        }

        public static void SetUserLevel(int level)
        {
            Console.WriteLine("[umeng] user level " + level);
        }
    }
}
