/*
 * Shows a page with a single button that opens a map on a fixed place. Creating the page already
 * asks the platform to open a geo: URI, before any button is pressed. The click handler picks a
 * URI by Device.OS: an http maps URL on iOS, a geo: URI on Android, and an alert instead of a map
 * on Windows Phone.
 */
using System; 
using Xamarin.Forms; 
using LantaVia;

namespace LantaVia 
{
     public class MapPage:ContentPage
     {
        public MapPage() 
        {
			Title = "Map Page";
			// Runs each time a MapPage is constructed, independent of the button.
			Device.OpenUri(new Uri("geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India"));
			Button buttonshowmap = new Button{
				Text = "Show Map"
			};
            buttonshowmap.Clicked += (sender, e) =>
            {
				// A platform that matches none of the three branches gets no response to the
				// click.
				if (Device.OS == TargetPlatform.iOS)
                {
                    Device.OpenUri(new Uri("http://maps.apple.com/?q=394+Pacific+Ave+San+Francisco+CA"));
                }
                else if (Device.OS == TargetPlatform.Android)
                {

					Device.OpenUri(new Uri("geo:0,0?q=394+Pacific+Ave+San+Francisco+CA"));
                }
                else if (Device.OS == TargetPlatform.WinPhone)
                {
                    DisplayAlert("To Do", "Not yet implemented","OK" );                    
                }
            };
			BackgroundImage = "Background";
			BackgroundColor = Color.Transparent;
			Content = new StackLayout
            {
                Padding = new Thickness(5,20,5,0),
				HorizontalOptions = LayoutOptions.Fill,
				Children = {buttonshowmap}
                
            };

        }

		void OnButtonShowMap(object sender, EventArgs e)
        {
            if (Device.OS == TargetPlatform.iOS)
            {
                Device.OpenUri(new Uri("http://maps.apple.com/?q=394+Pacific+Ave+San+Francisco+CA"));
            }
            else if (Device.OS == TargetPlatform.Android)
            {

                Device.OpenUri(new Uri("geo:0,0?q=394+Pacific+Ave+San+Francisco+CA"));
            }
            else if (Device.OS == TargetPlatform.WinPhone)
            {
				DisplayAlert("To Do", "Not yet implemented","OK" );                    
            }
        }
    }
}
