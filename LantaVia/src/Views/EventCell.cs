/*
 * Defines a list cell that shows an item's Title and TrackName in two stacked labels, and sets the
 * row height from the title's length each time a new item is bound.
 */
using System;

using Xamarin.Forms;

namespace LantaVia.Views
{
public class EventCell : ViewCell
{
        /* class encapsulating itemcell view, containg Title and TrackName*/
	public EventCell ()
	{
		try{
            View = EventLayout();
        }
        catch(Exception)
        {
        }
	}

    static StackLayout EventLayout()
    {
        Label lblTitle = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Font = Font.SystemFontOfSize(12)
        };

        Label lblTrackName = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Font = Font.SystemFontOfSize(10)
        };

        // These bindings resolve against whichever item the cell is bound to, so the same layout
        // serves every row.
        lblTitle.SetBinding(Label.TextProperty, "Title");
        lblTrackName.SetBinding(Label.TextProperty, "TrackName");

        var stackForm = new StackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Orientation = StackOrientation.Vertical,
            Padding = new Thickness(5),
            Children = { lblTitle,lblTrackName }
        };

        return stackForm;
    }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Using dynamic lets the title member be read from any bound type, with the lookup
            // done at run time.
            dynamic item = BindingContext;
            // The height grows by 40 for each 35-character step of title length, from 40 up to
            // 200. For example, a 100-character title passes the 70 check and gets 120.
            if (item.title.Length>140)
            {
                Height = 200;
            }
            else
            if (item.title.Length > 105)
            {
                Height = 160;
            }
            else
                if (item.title.Length > 70)
                {
                    Height = 120;
                }
                else   
                    if (item.title.Length > 35)
                    {
                        Height = 80;
                    }
                    else
            Height = 40;
        }
}
}
