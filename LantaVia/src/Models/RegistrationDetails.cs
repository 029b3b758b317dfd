/*
 * Attendee registration record read from the registration service's JSON inside User;
 * UserAuthentication compares its EmailId with the email the user typed.
 */
namespace LantaVia.Models
{
	public class RegistrationDetails 
	{
		public string RegistrationId {
			get;
			set;
		}
		public int RegistrationNumber {
			get;
			set;
		}
		public string FirstName {
			get;
			set;
		}
		public string LastName {
			get;
			set;
		}
		public string EmailId {
			get;
			set;
		}
		public string Company {
			get;
			set;
		}
		public string MobileNo {
			get;
			set;
		}
		
	}

}
