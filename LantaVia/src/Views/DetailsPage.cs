/*
 * Shows one session: the page title is the session's short title, and a padded, scrolling stack
 * holds a single label with the session's location.
 */
using Xamarin.Forms;
using LantaVia.Models;

namespace LantaVia.Views
{
    public class DetailsPage : ContentPage
    {

        public DetailsPage(Session session)
        {
            // session must not be null, because it is dereferenced right away.
            Title = session.shortTitle;

            var locationLabel = new Label
            {
                Text = session.location
            };

            Content = new ScrollView
            {
                Padding = 20,
                Content = new StackLayout
                {
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        locationLabel
                    }
                }
            };
        }

    }
}
