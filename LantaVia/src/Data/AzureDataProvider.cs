/*
 * Reads the news table and inserts device registrations and feedback through the mobile service
 * client passed to the constructor. Sign-in works on the local App.Database instead:
 * UserAuthentication checks a user code and email against the registration service and saves a
 * UserLogin row. isUserAuthenticated later reads that row back as a numeric user ID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LantaVia.Helper;
using LantaVia.Models;


namespace LantaVia.Data
{
	public class AzureDataProvider
	{
		Microsoft.WindowsAzure.MobileServices.IMobileServiceClient client;

		public AzureDataProvider (Microsoft.WindowsAzure.MobileServices.IMobileServiceClient _client)
		{
			client = _client;
		}

		public async Task<List<VellelioNews>> GetNewsFeed ()
		{
			// Stays null if the fetch fails, so callers get null rather than an exception and must
			// check for it.
			List<VellelioNews> items = null;
			try {
				var newsTable = client.GetTable<VellelioNews> ();
				items = await newsTable.ToListAsync ();
			} catch (AggregateException aggregateException) {
				Debug.WriteLine ("@@@@@@ ERROR getting News Feed : " + aggregateException.InnerException.ToString ());

			} catch (Exception exception) {
				Debug.WriteLine ("@@@@@@ ERROR getting News Feed : " + exception.ToString ());
			}

			return items;
		}

		/// <summary>
		/// Being async void, this cannot be awaited and callers never see its failures; errors only
		/// go to debug output.
		/// </summary>
		public async void RegisterDevice (Registration registration)
		{
			try {
				var registrationTable = client.GetTable<Registration> ();
				await registrationTable.InsertAsync (registration);
			} catch (AggregateException aggregateException) {
				Debug.WriteLine ("@@@@@@ ERROR Inserting Registation  : " + aggregateException.InnerException.ToString ());
			} catch (Exception exception) {
				Debug.WriteLine ("@@@@@@ ERROR Inserting Registation : " + exception.ToString ());
			}
		}

		/// <summary>
		/// Errors are written to debug output and then thrown on to the caller.
		/// </summary>
		public async Task PostFeedback (Feedback feedback, Session sessionInfo)
		{
			try {
				var feedbackTable = client.GetTable<Feedback> ();
				await feedbackTable.InsertAsync (feedback);
			} catch (AggregateException aggregateException) {
				Debug.WriteLine ("@@@@@@ ERROR Inserting Registation  : " + aggregateException.InnerException.ToString ());
				throw;
			} catch (Exception exception) {
				Debug.WriteLine ("@@@@@@ ERROR Inserting Registation : " + exception.ToString ());
				throw;
			}
		}


		/// <summary>
		/// Returns the stored UserID converted to an int, or 0 when no login row exists or any step
		/// throws, including a non-numeric UserID. For example, "1234" gives 1234.
		/// </summary>
		public int isUserAuthenticated()
		{
			int value =0;
			try{
				App.Database.CreateTables<UserLogin>();
				if(App.Database.GetItem<UserLogin>() == null)
				{
					return 0;
				}
				else
				{
					UserLogin userLogin = App.Database.GetItems<UserLogin>().FirstOrDefault();
					if(userLogin != null)
					{
						
						return Convert.ToInt32(userLogin.UserID);
					}
				}
			}
			catch(Exception exception)
			{
				return 0;
			}
			return value;
		}

		public async Task<bool> UserAuthentication(string userCode, string userEmail)
		{
			
			
			bool value = false;
			try {
				App.Database.CreateTables<UserLogin>();
				// An existing login row counts as signed in and returns true without contacting
				// the registration service.
				if (App.Database.GetItem<UserLogin> () == null) {
					var httpClient = new System.Net.Http.HttpClient();
					var response = httpClient.GetStringAsync(string.Format(Common.RegistrationUrl, Uri.EscapeDataString(userCode)));
					// Reading Result waits for the download, and a failed request surfaces as an
					// AggregateException handled by the first catch.
					var user = Newtonsoft.Json.JsonConvert.DeserializeObject<User>(response.Result);
					if(user.Status == true)
					{
						if(user.RegistrationDetails != null)
						{
						// The email must match exactly, case included; on a mismatch nothing is
						// saved and value stays false.
						if(user.RegistrationDetails.EmailId == userEmail)
						{
							App.Database.CreateTables<UserLogin>();
							UserLogin userlogin = new UserLogin(){UserID=userCode,UserEmail=user.RegistrationDetails.EmailId};
							App.Database.SaveItem<UserLogin>(userlogin);
							value = true;
						}
						} else {
							value = false;
						}
					} else {
						value = false;
					}
				} else {
					value = true;
				}
			} catch (AggregateException aggregateException) {
				Debug.WriteLine("@@@@@@ ERROR : User Authentication Failed : "+aggregateException.InnerException.ToString());
				value = false;
			} catch (Exception exception) {
				Debug.WriteLine("@@@@@@ ERROR : User Authentication Failed : "+exception.ToString());
				value = false;
			}

			return value;
		}
	}
}
