/*
 * Builds a list group-header row showing a 40-unit track icon beside a white label bound to the
 * group's Key, on a blue strip. The label's stack has 9 units of top padding, and the strip sits
 * in an outer vertical stack padded 20 on each side and 15 on top. The layout matches
 * AgendaHeaderCell and differs only in the icon and its size.
 */
using Xamarin.Forms;

namespace LantaVia
{
    public class TrackHeaderCell:ViewCell
    {
        public TrackHeaderCell()
        {
            var trackImg = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconTrack",
                WidthRequest = 40,
                HeightRequest=40
            };
            
            var keyLbl = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.White,
            };

            keyLbl.SetBinding(Label.TextProperty, "Key");

            var keyCell = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Children = { keyLbl },
                Padding = new Thickness(0, 9, 0, 0)
            };

            var dateCell = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#006bbc"),
                Children = { trackImg, keyCell }
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(20, 15, 20, 0),
                BackgroundColor = Color.Transparent,
                Children = { dateCell },
                HeightRequest = 55
            };

            View = layout;
            // The ListView applies this row height only when uneven rows are enabled.
            Height = 60;
        }
    }
}
