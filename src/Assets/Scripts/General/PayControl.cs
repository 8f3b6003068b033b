using UnityEngine;

namespace Assets.Scripts.General
{
    /// <summary>
    /// Holds the channel SDK object (jaro), created when this wakes, and the calls made through it.
    /// </summary>
    public class PayControl : MonoBehaviourSingleton<PayControl>
    {
        public static AndroidJavaObject jaro;
        public static UserPayType UserType = UserPayType.Normal;
        public static bool CANCLICK = true;
        public static string PayOrderID = string.Empty;

        protected override void Awake()
        {
            base.Awake();
            jaro = new AndroidJavaObject("com.game.sdk.PayControl");
        }

        public string GetSignAtures()
        {
            return jaro.Call<string>("getSignatures");
        }

        public void CheckCanEnterServer(string serverName, string serverId)
        {
            jaro.Call("checkCanEnterServer", serverName, serverId);
        }
    }
}
