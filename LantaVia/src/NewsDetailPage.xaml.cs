/*
 * Shows one news item in a scrolling page: the constructor makes the passed news object the page's
 * BindingContext, then layoutNewsDetail builds a fixed title plus three labels bound by property
 * name to that object's headline, creation date and body text. The built layout is nested in a
 * vertical StackLayout inside a vertical ScrollView so long article text can scroll.
 */
using Microsoft.WindowsAzure.MobileServices;
using Xamarin.Forms;

namespace LantaVia
{
    public class NewsDetailPage : ContentPage
    {
        private StackLayout mainLayout;

        public NewsDetailPage(Models.VellelioNews objNews)
        {
            // Set before the labels are attached so that, once they join the page's visual tree,
            // they inherit this object as their BindingContext and their bindings resolve against
            // it.
            this.BindingContext = objNews;
            this.Title = "news";
            this.BackgroundImage = "Background";
            this.BackgroundColor = Color.Transparent;
            mainLayout = layoutNewsDetail();

            ScrollView newsDetailPageView = new ScrollView()
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Vertical
            };
            StackLayout stackScrollView = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
            };
            stackScrollView.Children.Add(mainLayout);
            newsDetailPageView.Content = stackScrollView;

            this.Content = newsDetailPageView;
        }

        private StackLayout layoutNewsDetail()
        {
            //NewsHeader
            Label lblHeading = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(32),
                TextColor = Color.White,
                Text = "news",
            };

            // Static page title in a horizontal row; the bottom padding of 20 separates it from
            // the bound headline below.
            StackLayout layoutHeading = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Horizontal,
                Children = { lblHeading },
                Padding = new Thickness(0, 10, 0, 20),

            };


            Label lblNewHeader = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(20),
                TextColor = Color.White,
            };

            // The path is resolved by name against the BindingContext, so it must match the news
            // model's property name exactly.
            lblNewHeader.SetBinding(Label.TextProperty, "NewsHeader");
          

            Label lblDate = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.Gray,
            };

            // No StringFormat is given, so the date appears in the binding's default string
            // conversion.
            lblDate.SetBinding(Label.TextProperty, "CreatedDate");

            Label lblNewDetails = new Label()
            {
                Font = Font.SystemFontOfSize(16),
                TextColor = Color.White,
                Text = "sample text here",
            };
            // The binding takes over the Text property, so the literal set above only shows until
            // the bound value is applied.
            lblNewDetails.SetBinding(Label.TextProperty, "NewsDetails");
          
            StackLayout layoutNewsDetails = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.Transparent,
                Children = { layoutHeading, lblNewHeader, lblDate, lblNewDetails },                
            };
            // The vertical details stack is wrapped once more in a horizontal StackLayout, and
            // that outer stack is what the constructor places in the scroll container.
            StackLayout returnContent = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.Transparent,

                Children = { layoutNewsDetails },
            };

            return returnContent;
        }


    }
}
