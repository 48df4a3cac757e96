// Stand-in for the Android payment SDK: takes no payment, answers unpaid
// unless a test's own call sets AnswerPaid.
using com.unity3d.player;

namespace com.joymeng.PaymentSdkV2
{
    public class PaymentJoy
    {
        public static readonly CallLog Calls = new CallLog("PaymentJoy");

        public static bool AnswerPaid;

        private static string mHandleName;

        public static void onCreate(object activity)
        {
            Calls.Record("onCreate", activity);
        }

        public static void setHandleName(string name)
        {
            Calls.Record("setHandleName", name);
            mHandleName = name;
        }

        public static void doCharge(int payId)
        {
            Calls.Record("doCharge", payId);
            Answer(payId, "");
        }

        public static void doCharge(int payId, string payStr)
        {
            Calls.Record("doCharge", payId, payStr);
            Answer(payId, payStr);
        }

        public static void offerCharge(int payId, string payStr)
        {
            Calls.Record("offerCharge", payId, payStr);
            Answer(payId, payStr);
        }

        private static void Answer(int payId, string payStr)
        {
            string code = AnswerPaid ? "1" : "0";
            UnityPlayer.UnitySendMessage(mHandleName, "handleResult", code + "," + payId + "," + payStr);
        }
    }
}
