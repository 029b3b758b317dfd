using Xamarin.Forms;

namespace LantaVia
{
    /// <summary>
    /// Shows the page at CurrentUrl, the event's website, in a web view.
    /// </summary>
    public class WebsitePage : ContentPage
    {
        public static string CurrentUrl { get; set; }

        public WebsitePage()
        {
            var layout = new StackLayout();
            var wbvWebsite = new FacebookPage.WebsiteView();
            CurrentUrl = "https://www.conference-event.example/";
            wbvWebsite.Source = CurrentUrl;
            wbvWebsite.HeightRequest = 720;
            layout.Children.Add(wbvWebsite);
            Content = layout;
        }
    }
}
