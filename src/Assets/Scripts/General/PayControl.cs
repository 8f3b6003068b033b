using System.IO;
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
        /// <summary>Free bytes where the script file goes (see RefreshSdCardSize).</summary>
        public static long SdCardSize;
        /// <summary>The SDK's storage folder; empty when the SDK gives none (persistentDataPath is used).</summary>
        public static string ExternalFilePath = string.Empty;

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

        public void RefreshSdCardSize()
        {
            string path = string.IsNullOrEmpty(ExternalFilePath) ? Application.persistentDataPath : ExternalFilePath;
            SdCardSize = new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace;
        }

        /// <summary>The SDK restarts the app; the running one quits.</summary>
        public void RestartApplication()
        {
            jaro.Call("restartApplication");
            Application.Quit();
        }
    }
}
