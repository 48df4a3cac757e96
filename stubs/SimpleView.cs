// Stand-in for the Android mask view: records each call; draws nothing.
using com.unity3d.player;

namespace com.lt.simpleimage
{
    public class SimpleView
    {
        public static readonly CallLog Calls = new CallLog("SimpleView");

        public SimpleView(object activity)
        {
            Calls.Record("SimpleView", activity);
        }

        public void Show(object window)
        {
            Calls.Record("Show", window);
        }

        public void Hide(object window)
        {
            Calls.Record("Hide", window);
        }
    }
}
