// Stand-in for Unity's Android player, its activity and window: no Android here.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            // The message is delivered at once on the calling thread, while Unity's player queues
            // it for the main thread.
            GameObject.Find(objectName).SendMessage(methodName, message);
        }
    }

    public class UnityPlayerActivity
    {
        private readonly Window mWindow = new Window();

        public Window getWindow()
        {
            return mWindow;
        }

        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public override string ToString()
        {
            return "activity";
        }
    }

    public class Window
    {
        public override string ToString()
        {
            return "window";
        }
    }

    // Prints and keeps each call made to an SDK stand-in, for tests to read.
    public class CallLog : List<string>
    {
        private readonly string mName;

        public CallLog(string name)
        {
            mName = name;
        }

        public void Record(string method, params object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            Debug.Log("+++ " + mName + " " + call);
            Add(call);
        }
    }
}
