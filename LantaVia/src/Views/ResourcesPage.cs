/*
 * Lays out six image buttons in a grid of two columns by three rows inside a scroll view, and
 * routes each tap by the button's ClassId. GridLayout makes each cell, setting the icon file from
 * the name plus ".png" and storing the bare name in ClassId, which ibtnGrid_Clicked switches on to
 * open a maps URI or push another page.
 */
using System;
using System.Diagnostics;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class ResourcesPage : StackLayout
    {
        private int count = 1;

        public ResourcesPage()
        {
            var stackMain = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Padding = 10,
            };

            var grid = new Grid
            {
                RowSpacing = 5,
            };

            // Grid.Children.Add takes column then row, so the first row holds resOverview and
            // resNavigate, the second resWebsite and resMap, and the third resFacebook and
            // resAbout.
            grid.Children.Add(GridLayout("resOverview"), 0, 0);
            grid.Children.Add(GridLayout("resWebsite"), 0, 1);
            grid.Children.Add(GridLayout("resNavigate"), 1, 0);
            grid.Children.Add(GridLayout("resMap"), 1, 1);

            grid.Children.Add(GridLayout("resFacebook"), 0, 2);
            grid.Children.Add(GridLayout("resAbout"), 1, 2);

            stackMain.Children.Add(grid);

            var scrollViewRes = new ScrollView()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = ScrollOrientation.Vertical,

            };
            var stackScrollView = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
            };

            stackScrollView.Children.Add(stackMain);
            scrollViewRes.Content = stackScrollView;
            Children.Add(scrollViewRes);
        }

        private StackLayout GridLayout(string Icon)
        {
            // One size drives both the button and its cell, so changing it resizes every tile
            // together.
            var gridCellIconSize = 135f;
            // Icon
            var ibtnGrid = new iiImageButton
            {
                IconFileName = Icon + ".png",
                WidthRequest = gridCellIconSize,
                HeightRequest = gridCellIconSize,
                ClassId = Icon
            };

            ibtnGrid.Clicked += ibtnGrid_Clicked;

            var ltrGridCell0 = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.Transparent,
                Children = { ibtnGrid },
                WidthRequest = gridCellIconSize,
                HeightRequest = gridCellIconSize,
                Padding = 5,
            };

            return ltrGridCell0;
        }

        private async void ibtnGrid_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if sender is not an Element, which the catch below absorbs; a
                // ClassId matching no case falls to default and does nothing.
                string classname = ((Element)sender).ClassId;
                switch (classname)
                {
                    case "resMap":
                        // resMap and resNavigate hand the same geo: query URI to the platform, so
                        // both tiles open the same location in whatever maps handler the device
                        // provides.
                        Device.OpenUri(new Uri(@"geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India"));
                        break;
                    case "resNavigate":
                        Device.OpenUri(new Uri(@"geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India"));
                        break;
                    case "resFacebook":
                        await Navigation.PushAsync(new FacebookPage() { });
                        break;
                    case "resWebsite":
                        await Navigation.PushAsync(new WebsitePage() { });
                        break;
                    case "resAbout":
                        await Navigation.PushAsync(new AboutPage() { });
                        break;
                    case "resOverview":
                        await Navigation.PushAsync(new OverviewPage() { });
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while building or pushing a page, is only written to
                // debug output, so the tap has no visible effect.
                Debug.WriteLine("err:" + ex.Message);
            }

        }
    }
}
