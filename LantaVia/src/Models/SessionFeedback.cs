/*
 * Entity carrying a string session ID on top of BusinessBaseEntity.
 */
namespace LantaVia.Models
{
	public class SessionFeedback : BusinessBaseEntity
	{
		public string  SessionId {
			get;
			set;
		}

	}
}
