/*
 * Three compile-time strings: a Service Bus connection string, a notification hub path and a
 * sender ID.
 */
namespace LantaVia
{
	public class Constant
	{
		public const string ConnectionString = @"Endpoint=sb://<namespace>.servicebus.windows.net/;SharedAccessKeyName=DefaultFullSharedAccessSignature;SharedAccessKey=<shared-access-key>";
		public const string NotificationHubPath = "<notification-hub-name>";
		public const string SenderID = "<gcm-sender-id>";
	}

	
}
