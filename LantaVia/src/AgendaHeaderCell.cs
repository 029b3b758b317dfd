/*
 * Builds a list group-header row that shows a 45-unit agenda icon beside a white label bound to
 * the group's Key, on a blue strip. The label sits in its own stack with 9 units of top padding,
 * to the right of the icon in a horizontal row. That row is nested in an outer vertical stack,
 * padded 20 on each side and 15 on top, which becomes the cell's View.
 */
using Xamarin.Forms;

namespace LantaVia
{
    public class AgendaHeaderCell:ViewCell
    {
        public AgendaHeaderCell()
        {
            var agenda = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconAgenda",
                WidthRequest = 45,
                HeightRequest=45
            };
            var keyLbl = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.White,
            };

            // The binding context must expose a Key property, as Grouping does, for the label to
            // get its text.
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
                Children = {agenda,
                    keyCell }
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
            // The ListView applies a cell's Height only when uneven rows are enabled, as
            // MonkeysPage does.
            Height = 60;
        }
    }
}
