namespace LantaVia.Models
{
	/// <summary>
	/// A row of the mobile service's Feedback table: the three ratings of one session with the
	/// sender's device.
	/// </summary>
	public class Feedback
	{
		public string SessionId { get; set; }
		public string DeviceId { get; set; }
		public int PlatformId { get; set; }
		public int SessionRating { get; set; }
		public int SpeakerRating { get; set; }
		public int OverallRating { get; set; }
		public string TextFeedback { get; set; }
		public bool ToContact { get; set; }
		public int UUID { get; set; }
	}
}
