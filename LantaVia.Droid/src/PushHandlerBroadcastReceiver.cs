using System;
using System.Diagnostics;
using Android.Content;
using ByteSmith.WindowsAzure.Messaging;
using Gcm.Client;
using Xamarin.Forms;

namespace LantaVia.Droid
{
    /// <summary>
    /// The app's GCM receiver; what it receives goes to PushHandlerService.
    /// </summary>
    public class PushHandlerBroadcastReceiver : GcmBroadcastReceiverBase<PushHandlerService>
    {
        public static string[] SENDER_IDS = { Constant.SenderID };
    }

    public class PushHandlerService : GcmServiceBase
    {
        /// <summary>
        /// Registers this device's GCM registration id with the notification hub.
        /// </summary>
        protected override async void OnRegistered(Context context, string registrationId)
        {
            try
            {
                var hub = new NotificationHub(Constant.NotificationHubPath, Constant.ConnectionString);
                await hub.RegisterNativeAsync(registrationId);
            }
            catch (Exception exception)
            {
                Debug.WriteLine("@@@@@@ ERROR Registering with the notification hub : " + exception.ToString());
            }
        }

        /// <summary>
        /// A push carries news, so the news list is opened.
        /// </summary>
        protected override void OnMessage(Context context, Intent intent)
        {
            try
            {
                DependencyService.Get<ICommonCommand>().PushToPage();
            }
            catch (Exception exception)
            {
                Debug.WriteLine("@@@@@@ ERROR Opening the news : " + exception.ToString());
            }
        }
    }
}
