/*
 * Builds a list row with the item's short title on top and its track name and location on one line
 * beneath, all bound to properties of whatever item the row shows.
 */
using Xamarin.Forms;

namespace LantaVia
{
	public class Subcell : ViewCell
	{
		public Subcell()
		{
			View = MainLayout ();	
		}
		/// <summary>
		/// Wraps the inner card in 20-unit side padding, so the dark card sits inset from the row's
		/// edges.
		/// </summary>
		StackLayout MainLayout()
		{
			var mainLayout =  new StackLayout {
				HorizontalOptions =LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = { SubItemLayout() },
				HeightRequest = 60,
				Padding = new Thickness (20,0,20,0)
			};
			return mainLayout;
		}

		StackLayout SubItemLayout()
		{	
			var shortTitle = new Label{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (14),
				TextColor = Color.White
			};

			var trackname = new Label {
				HorizontalOptions  = LayoutOptions.StartAndExpand,
				Font = Font.SystemFontOfSize(12),
				TextColor = Color.FromHex ("#09487b")
			};

			var location = new Label {
				HorizontalOptions  = LayoutOptions.EndAndExpand,
				Font = Font.SystemFontOfSize(12),
				TextColor = Color.White
			};

			// Binding paths are matched by name against the bound item, so they must keep the
			// exact casing of that item's properties.
			trackname.SetBinding (Label.TextProperty, "TrackName");
			shortTitle.SetBinding (Label.TextProperty, "shortTitle");
			location.SetBinding (Label.TextProperty, "location");
			// StartAndExpand and EndAndExpand push the track name to the left and the location to
			// the right within this horizontal line.
			var nameLine = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Children = { trackname, location}
			};

			return  new StackLayout {
				HorizontalOptions =  LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.FromHex("#051a2b"),
				Children = {shortTitle,nameLine },
				Padding = new Thickness(5)
			};
		}
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
		}
	}
}
