/*
 * Entity that stores only a session ID, kept as a string.
 */
namespace LantaVia.Models
{
	public class MyAgenda : BusinessBaseEntity
	{
		public string  SessionId {
			get;
			set;
		}

	}
}
