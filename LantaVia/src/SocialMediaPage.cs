/*
 * Builds a page that shows one fixed web address in a web view. The constructor stores that
 * address in the static CurrentUrl of WebsitePage, gives it to the view as its source and places
 * the view in a stack as the page content.
 */
using System;

using Xamarin.Forms;


namespace LantaVia
{
    public class FacebookPage : ContentPage
    {

        public static string CurrentUrl { get; set; }
        public FacebookPage()
        {
            try{
            var layout = new StackLayout();
            var wbvFacebook = new WebsiteView();
            WebsitePage.CurrentUrl = "https://www.facebook.com/example.page";
            wbvFacebook.Source = WebsitePage.CurrentUrl;
            // Asks for a fixed height of 720 units for the embedded web view.
            wbvFacebook.HeightRequest = 720;
            layout.Children.Add(wbvFacebook);
            Content = layout;
            }
            catch (Exception)
            {
            }

        }
        public class WebsiteView : WebView
        {
            public WebsiteView() : base()
            {

            }
        }
    }
    public class MyWebView : WebView
    {

        public MyWebView()
            : base()
        {

        }
    }
}
