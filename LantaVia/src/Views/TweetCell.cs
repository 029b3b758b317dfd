/*
 * Builds one list row in code: three labels with fonts of 16, 14 and 12 are stacked vertically,
 * and each is bound by property name to the row's item, so the cell shows whatever object the list
 * sets as its binding context.
 */
using Xamarin.Forms;

namespace LantaVia.Views
{
    /// <summary>
    /// Row of the tweet list: the handle above the tweet's text and its date.
    /// </summary>
    class TweetCell : iiViewCell
    {
        public TweetCell()
        {
            Label labelHandle = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize (16),
                TextColor = Color.White,
            };
            Label labelTweet = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize (14),
                TextColor = Color.White,
            };
            Label labelDate = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize (12),
                TextColor = Color.Gray,
            };
            // The paths are plain strings matched against the item's property names, so renaming
            // Handle, Tweet or CreatedDate there leaves its label blank.
            labelHandle.SetBinding (Label.TextProperty, "Handle");
            labelTweet.SetBinding (Label.TextProperty, "Tweet");
            labelDate.SetBinding (Label.TextProperty, "CreatedDate");

            View = new StackLayout {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness (10),
                Children = { labelHandle, labelTweet, labelDate },
            };
        }
    }
}
