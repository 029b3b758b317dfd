/*
 * Shape of the registration service reply; sign-in needs Status true and a non-null
 * RegistrationDetails.
 */
namespace LantaVia.Models
{
	public class User 
	{
		public int Id {
			get;
			set;
		}
		public RegistrationDetails RegistrationDetails {
			get;
			set;
		}
		public bool Status {
			get;
			set;
		}
	}
}
