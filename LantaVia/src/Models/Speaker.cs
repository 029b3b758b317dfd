/*
 * One speaker of a session, held in Session.speakers; plain data with no logic.
 */
namespace LantaVia.Models
{
	public class Speaker
	{
		public int id { get; set; }
		public string name { get; set; }
		public string bio { get; set; }
		public string imagePath { get; set; }
		public string tagline { get; set; }
	}
}
