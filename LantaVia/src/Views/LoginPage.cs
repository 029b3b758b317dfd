/*
 * Lets a user log in with a registration ID and an email, then opens the feedback page for the
 * Session passed in. The constructor builds a header and the form from MainLayout, which stores
 * its Entry fields in members so the login handler can read them. On login the handler checks that
 * both fields are filled and authenticates through App.AzureProvider. It then records this
 * device's registration, authorizes the device through a dependency service, and navigates to
 * FeedbackPage with the authenticated user ID.
 */
using System;
using Xamarin.Forms;
using LantaVia.Models;

namespace LantaVia.Views
{
       class LoginPage : ContentPage
	{
		/// <summary>
		/// Assigned in MainLayout and read by ButtonLogin_Clicked, so MainLayout must run before
		/// the login button can fire.
		/// </summary>
		Entry InputRegistrationID;
		Entry InputEmailID;
		/// <summary>
		/// Passed on unchanged to FeedbackPage after a successful login.
		/// </summary>
		private Session _objSession;
		public LoginPage(Session objSession)
		{
			_objSession = objSession;
			Padding = new Thickness (20);
			Title = "login";
		    BackgroundImage = "Background";
			BackgroundColor = Color.Transparent ;	
			StackLayout maincontainer = MainLayout();
			 Label labelLogo= new Label { 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (32),
				TextColor = Color.White,
				Text = "login"
			};
			StackLayout stackHeaderLayout = new StackLayout{
						Orientation = StackOrientation.Vertical,
						Padding = new Thickness(0,0,0,20),
						Children = { labelLogo}
			};

			Content = new ScrollView
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation=ScrollOrientation.Vertical,
				Content = new StackLayout
				{
					Orientation = StackOrientation.Vertical,	
					Children = {
						stackHeaderLayout,
						maincontainer,
					}
				}
			};
			
			

		}
        StackLayout MainLayout()
        {
			Label labelmsg = new Label {
				Text = "Please enter your Registration ID in the below textbox to Login",
				TextColor = Color.White,
			};
			var ButtonScanValidate = new Button {
				Text = "Scan and Validate",
				BorderRadius=5,
				TextColor = Color.White,
				BackgroundColor = Color.Black,
			};
			ButtonScanValidate.Clicked +=  ButtonScanValidate_Clicked;

			Label labelResourceMessage = new Label {
				Text = "Or",
				TextColor = Color.White,
			};
			InputRegistrationID = new Entry { 
				Placeholder = "Registration ID" 
			};

			InputEmailID = new Entry { 
				Placeholder = "Email" 
			};
		
			
			var buttonregister = new Button { 
					Text = "Login using Registration ID",
					BorderRadius=5,
					TextColor = Color.White,
				    BackgroundColor = Color.Black,
			};
			buttonregister.Clicked +=  ButtonLogin_Clicked;
		
  
			return new StackLayout { 
				VerticalOptions=LayoutOptions.Center,
                 Children = {
                     labelmsg,
                     InputRegistrationID,
					 InputEmailID,
					 buttonregister
                 },
				 Spacing = 10,
			};

        }
        void ButtonLogin_Clicked(object sender, EventArgs e)
        {
			try
			{
				bool valid = true;

				// Both fields are required, but whitespace-only input still passes this check.
				if (string.IsNullOrEmpty(InputRegistrationID.Text) || string.IsNullOrEmpty(InputEmailID.Text))
				{
					valid = false;
					DisplayAlert("Alert", "Enter Registration ID/ Email ID", "close");
				}

				if(valid){
					var data = App.AzureProvider.UserAuthentication(InputRegistrationID.Text,InputEmailID.Text);
					if (data.Result) {
						if(valid){
								Registration registration = new Registration ();
								// Index 0 is used as the device ID and index 1 must parse as an
								// integer platform ID; a shorter array or a non-numeric entry
								// throws and ends in the catch below.
								string[] DeviceInfo = DependencyService.Get<ISQLite> ().GetDeviceInfo ();
								// int.Parse throws on a non-numeric registration ID; the catch
								// below then tells the user.
								registration.uuid = int.Parse (InputRegistrationID.Text);
								registration.deviceid = DeviceInfo [0];
								registration.platformid = int.Parse (DeviceInfo [1]);
								// Authorization and registration run in this order before
								// navigation; an exception at any step stops the rest of the
								// sequence.
								DependencyService.Get<ICommonCommand> ().AuthorizeDevice ();
								App.AzureProvider.RegisterDevice (registration);
								TakeFeedback (_objSession);
						}
					}else{
						DisplayAlert ("Alert", "Invalid Registration", "close");
					}
				}
			}

			catch (Exception) {
				// One generic message covers synchronous failures from parsing, the provider and
				// the dependency services alike.
				DisplayAlert ("Alert", "Unable to login", "close");
			}
           

          }

		/// <summary>
		/// Reads the authenticated user ID from the provider and pushes FeedbackPage with that ID
		/// and the session onto the navigation stack.
		/// </summary>
		async void TakeFeedback(Session objSession)
		{
			int userId = App.AzureProvider.isUserAuthenticated();
			await   Navigation.PushAsync(new FeedbackPage(objSession,userId));
		}
		void ButtonScanValidate_Clicked(object sender, EventArgs e)
		{
		}
	}
}
