// Stand-in for the Android ad SDK: records each call; shows no ad.
using com.unity3d.player;

namespace com.ltad.core
{
    public class Adunion4Unity
    {
        public static readonly CallLog Calls = new CallLog("Adunion4Unity");

        private static string mHandleName;

        public static void init(object activity)
        {
            Calls.Record("init", activity);
        }

        public static void setHandleName(object activity, string name)
        {
            Calls.Record("setHandleName", activity, name);
            mHandleName = name;
        }

        public static void showAd(object activity, string position)
        {
            Calls.Record("showAd", activity, position);
        }

        public static void closeBannerAd(object activity)
        {
            Calls.Record("closeBannerAd", activity);
        }

        public static void linkTo(object activity, string what)
        {
            Calls.Record("linkTo", activity, what);
        }

        public static void showExitDialog(object activity, string message)
        {
            Calls.Record("showExitDialog", activity, message);
        }

        // A video ad ends: its code ("1": watched through) goes to the handle.
        public static void EndVideo(string code)
        {
            UnityPlayer.UnitySendMessage(mHandleName, "handleResult", code);
        }
    }
}
