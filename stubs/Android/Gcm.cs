// Stand-ins for Gcm.Client (Google Cloud Messaging) and the notification hub client
// (ByteSmith.WindowsAzure.Messaging), which need Google's and Azure's services: GcmClient hands a
// registration id, and the Phone's "push" messages, to the service of the app's receiver; the hub
// records the registration it is given.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Gcm.Client
{
    public static class GcmClient
    {
        static GcmServiceBase service;

        public static void CheckDevice(Context context)
        {
        }

        public static void CheckManifest(Context context)
        {
        }

        /// <summary>
        /// Finds the receiver the app of the context declares and gives its service a new
        /// registration id.
        /// </summary>
        public static void Register(Context context, params string[] senderIds)
        {
            Type receiver = context.GetType().Assembly.GetTypes().First(type => type.BaseType != null
                && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(GcmBroadcastReceiverBase<>));
            service = (GcmServiceBase)Activator.CreateInstance(receiver.BaseType.GetGenericArguments()[0]);
            string registrationId = "gcm-" + Guid.NewGuid().ToString("N");
            Phone.Current.RunOnWorker(() => service.OnRegistered(Application.Context, registrationId));
        }

        /// <summary>
        /// Delivers a message as GCM does: to the service, on a worker thread.
        /// </summary>
        internal static void Deliver(Intent message)
        {
            if (service == null)
                Phone.Current.Log("push: the app has not registered for push");
            else
                Phone.Current.RunOnWorker(() => service.OnMessage(Application.Context, message));
        }
    }

    public abstract class GcmBroadcastReceiverBase<TService> where TService : GcmServiceBase
    {
    }

    public abstract class GcmServiceBase
    {
        protected internal abstract void OnRegistered(Context context, string registrationId);

        protected internal abstract void OnMessage(Context context, Intent intent);
    }
}

namespace ByteSmith.WindowsAzure.Messaging
{
    public class NotificationHub
    {
        public NotificationHub(string notificationHubPath, string connectionString)
        {
            NotificationHubPath = notificationHubPath;
        }

        public string NotificationHubPath { get; private set; }

        public string RegistrationId { get; private set; }

        public Task RegisterNativeAsync(string registrationId)
        {
            RegistrationId = registrationId;
            return Task.CompletedTask;
        }
    }
}
