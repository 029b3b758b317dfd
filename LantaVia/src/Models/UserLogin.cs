/*
 * Local login row saved on sign-in, where UserID holds the entered user code.
 */
namespace LantaVia.Models
{
	public class UserLogin : BusinessBaseEntity
	{
		public string UserID {
			get;
			set;
		}

		public string UserEmail {
			get;
			set;
		}

	}
}
