namespace LantaVia.Models
{
	/// <summary>
	/// One row of the session filter menu.
	/// </summary>
	public class SessionFilter
	{
		public string Title { get; set; }
		public string SubTitle { get; set; }
		public string ImageName { get; set; }
	}
}
