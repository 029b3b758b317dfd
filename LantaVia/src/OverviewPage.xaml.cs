/*
 * Builds a static, scrolling overview of the event from hard-coded text. layoutOverview stacks a
 * large title block followed by blocks produced by two helpers: layoutHeading wraps a 14-point
 * label and layoutDescription a 12-point label, each in its own padded StackLayout. The
 * constructor wraps the result in a vertical StackLayout inside a vertical ScrollView, the same
 * nesting NewsDetailPage uses, so the column scrolls when the text is taller than the screen.
 */
using Xamarin.Forms;

namespace LantaVia
{
    public class OverviewPage : ContentPage
    {
        private StackLayout mainLayout;

        public OverviewPage()
        {
            Title = "overview";
            this.BackgroundImage = "Background";
            this.BackgroundColor = Color.Transparent;
            mainLayout = layoutOverview();

            ScrollView overviewPageView = new ScrollView()
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = ScrollOrientation.Vertical
            };
            StackLayout stackScrollView = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
            };
            stackScrollView.Children.Add(mainLayout);
            overviewPageView.Content = stackScrollView;

            this.Content = overviewPageView;
        }

        private StackLayout layoutOverview()
        {
            //Overview
            Label lblOverviewHeading = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(28),
                TextColor = Color.White,
                Text = "overview",
            };

            // Title block; its bottom padding of 20 gives the widest gap on the page, between the
            // title and the first heading.
            StackLayout layoutOverview = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Children = { lblOverviewHeading },
                Padding = new Thickness(0, 10, 0, 20),
            };

            //Heading #1
            StackLayout layoutEventHeading = layoutHeading("Microsoft's premier technology event is here.");
            StackLayout layoutEventDates = layoutDescription("November 5 & 6 - The Lalit Ashok, Bangalore");
            StackLayout layoutEventDescription = layoutDescription("VelleLio India is Microsoft's premier technology conference for Developers, Technology Enthusiasts and IT Professionals providing opportunities to learn, connect and explore. ");

            //Heading #2
            StackLayout layoutValueHeading = layoutHeading("Value of attending VelleLio");
            StackLayout layoutValueDescription = layoutDescription("VelleLio India 2014 is your best source for the latest news, trends, resources, and deep technical education to make you an expert in your field and prepare you for tomorrow's innovations.");

            //Heading #3
            StackLayout layoutMottoHeading = layoutHeading("Learn. Connect. Explore.");

            // Children order fixes the on-screen order: title, event heading, dates, description,
            // value heading, value description, then the motto heading, which has no description
            // block after it.
            StackLayout layoutOverviewGrids = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.Transparent,
                Children = { layoutOverview, layoutEventHeading, layoutEventDates, layoutEventDescription, layoutValueHeading, layoutValueDescription, layoutMottoHeading },
                
            };


            return layoutOverviewGrids;
        }


        /// <summary>
        /// Returns a new heading block on each call: a white 14-point label with 10 units of
        /// padding above and below, placed at the start of the row by StartAndExpand.
        /// </summary>
        private StackLayout layoutHeading(string HeadingText)
        {
            Label lblHeading = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.White,
                Text = HeadingText,

            };

            StackLayout layoutHeading = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { lblHeading },
                Padding = new Thickness(0, 10, 0, 10),

            };

            return layoutHeading;
        }

        /// <summary>
        /// Returns a new body-text block on each call: a white 12-point label that fills the width
        /// of its block.
        /// </summary>
        private StackLayout layoutDescription(string DescriptionText)
        {
            Label lblDescription = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(12),
                TextColor = Color.White,
                Text = DescriptionText,

            };

            // The top padding of -10 cancels the heading block's bottom padding of 10, pulling the
            // description up against the heading above it, while the bottom padding of 15 opens
            // space before the next heading.
            StackLayout layoutDescriptionBlock = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = { lblDescription },
                Padding = new Thickness(0, -10, 0, 15),

            };

            return layoutDescriptionBlock;
        }
    }
}
