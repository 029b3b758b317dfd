/*
 * Builds a list group-header row: a blue horizontal strip holding a 40-unit calendar icon, a white
 * label bound to the group's Key, and a second 40-unit icon at the far end. The label's stack
 * fills and expands, which pushes the trailing icon to the right edge of the strip. The strip is
 * wrapped in an outer vertical stack, padded 20 left and right and 15 on top, and that stack
 * becomes the cell's View.
 */
using Xamarin.Forms;

namespace LantaVia
{
    public class TimeHeaderCell:ViewCell
    {
        public TimeHeaderCell()
        {
            var innerCalender = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerCalender",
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
                Padding = new Thickness(0, 10, 0, 0)
            };

            var ObteBexImg = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerDay",
                WidthRequest = 40,
                HeightRequest=40
            };

            var dateCell = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#006bbc"),
                Children = { innerCalender, keyCell, ObteBexImg }
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(20, 15, 20, 0),
                BackgroundColor = Color.Transparent,
                Children = { dateCell},
                HeightRequest = 55
            };

            View = layout;
            // The ListView applies this fixed row height only when uneven rows are enabled.
            Height = 60;
        }
    }
}
