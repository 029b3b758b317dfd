/*
 * Builds the group-header row that the sessions list uses: a blue horizontal strip with a 35-unit
 * calendar icon, a white label bound to the group's Key, a second label and a trailing 35-unit
 * icon. All of these sit in an outer vertical stack padded 20 on the sides and 15 on top. The key
 * label's stack fills and expands, so the second label and the last icon are pushed to the right
 * end. Each label sits in its own stack with 10 units of top padding.
 */
using Xamarin.Forms;

namespace LantaVia.Views
{
	public class HeaderCell:ViewCell
	{
		public HeaderCell()
		{
            var innerCalender = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerCalender",
                WidthRequest=35,
                HeightRequest=35
            };
            var keyLbl = new Label
            {
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.White,
                HorizontalOptions=LayoutOptions.FillAndExpand
            };
            // In MonkeysPage the binding context is a Grouping whose Key is a session's begins
            // string.
            keyLbl.SetBinding(Label.TextProperty, "Key");

            var ObteBexlbl = new Label
            {
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.White,
            };

            var ObteBexCell = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Children = { ObteBexlbl },
                Padding = new Thickness(0, 10, 0, 0)
            };

            var keyCell = new StackLayout
            {
                HorizontalOptions=LayoutOptions.FillAndExpand,
                BackgroundColor=Color.Transparent,
                Children={keyLbl},
                Padding=new Thickness(0,10,0,0)
            };


            var ObteBexImg = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerDay",
                WidthRequest=35,
                HeightRequest=35
            };

            var dateCell = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#006bbc"),
                Children = { innerCalender,keyCell, ObteBexCell,ObteBexImg }
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(20, 15, 20, 0),
                BackgroundColor = Color.Transparent,
                Children = { dateCell},
                HeightRequest = 55,
            };

            View = layout;
            // The ListView applies this row height only when uneven rows are enabled.
            Height = 60;
		}

	}
}
