/*
 * Defines a list cell with a background image name and a separator flag. It also defines a filter
 * cell that lays out a bound image beside a bound title and subtitle. FilterCell reads ImageName,
 * Title and SubTitle from the item the list sets as its binding context, so items must expose
 * those names for anything to appear.
 */
using System;
using Xamarin.Forms;

namespace LantaVia
{
    /// <summary>
    /// Adds two settable properties to ViewCell; neither is read inside this class.
    /// </summary>
    public class iiViewCell : ViewCell
    {
        public iiViewCell()
        {
        }

        public String BackgroundImage
        {
            get;
            set;
        }

        public bool ShowSeparator
        {
            get;
            set;
        }
    }

    public class FilterCell : iiViewCell
    {
        public FilterCell()
        {
            var imagelayout = ImageLayout();

            var titlelayout = TitleLayout();

            // Sets the inherited BackgroundImage name; the cell's own layout does not draw it.
            BackgroundImage = "bgSessionContent";

            View = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.Transparent,
                    Children = { 
                        imagelayout,
                        titlelayout,
                    }
                };
        }

        private static StackLayout ImageLayout()
        {
            Image image = new Image()
            {
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Black,
                WidthRequest = 75,
                HeightRequest = 75
            };
            // The image source is bound to the item's ImageName. Its 75 by 75 size request fits
            // inside a 100-high row.
            image.SetBinding(Image.SourceProperty, "ImageName");
            StackLayout layoutImage = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                Children = { image }
            };
            return layoutImage;
        }

        private static StackLayout TitleLayout()
        {

            Label titleLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Font = Font.SystemFontOfSize(18),
                TextColor = Color.White
            };
            Label subtitleLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Font = Font.SystemFontOfSize(10),
                TextColor = Color.White,
                WidthRequest = 200
            };
            // These binding paths must match property names on the items given to the cell;
            // otherwise the labels stay empty.
            titleLabel.SetBinding(Label.TextProperty, "Title");
            subtitleLabel.SetBinding(Label.TextProperty, "SubTitle");

            // The uniform padding of 20 spaces the text away from the image and the cell edges.
            StackLayout layoutText = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = 20,
                BackgroundColor = Color.Transparent,
                Children = { titleLabel, subtitleLabel }
            };
            return layoutText;
        }


    }
}
