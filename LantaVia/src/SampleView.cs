/*
 * Builds a page holding one image button, sized 50 by 60, inside a 135-unit square cell padded by
 * 5, inside an outer stack padded by 20.
 */
using Xamarin;
using Xamarin.Forms;

namespace LantaVia
{
    public class SampleView : ContentPage
    {
        public SampleView()
        {
            // The button's ClassId is taken from the page's Icon, and no Clicked handler is
            // attached, so taps here are not routed by ClassId the way ResourcesPage routes them.
            iiImageButton ibtnGrid = new iiImageButton
            {
                IconFileName = "resMap",
                WidthRequest = 50,
                HeightRequest = 60,
                ClassId = base.Icon,
            };
            var ltrGridCell0 = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.Transparent,
                    Children = { ibtnGrid },
                    WidthRequest = 135,
                    HeightRequest = 135,
                    Padding = 5,
                };

            StackLayout stacklayoutMain = new StackLayout
            {
                Children = 
                {
                    ltrGridCell0
                },
                Padding = 20,
            };

            // Build the page.
            this.Content = stacklayoutMain;
        }

    }
}
