/*
 * Builds a static, scrollable about screen. The constructor asks layoutOverview for a vertical
 * stack holding a large heading, two paragraphs from layoutDescription and a bottom image from
 * layoutImage. It then wraps that stack in a vertical ScrollView. The Background image resource
 * paints the page.
 */
using System;

using Xamarin.Forms;

namespace LantaVia
{
	public class AboutPage : ContentPage
	{
		StackLayout mainLayout;

		public AboutPage ()
		{
			Title = "about";
			BackgroundImage = "Background";
			// The transparent color lets the Background image show through the page and through
			// every transparent layout placed on it.
			BackgroundColor = Color.Transparent;


			// If building the layout throws, the exception is swallowed and Content stays unset,
			// so the page shows only its title and background.
			try {
				mainLayout = layoutOverview ();
				// The vertical ScrollView lets the paragraphs scroll when they are taller than the
				// screen.
				Content = new ScrollView { 
					HorizontalOptions = LayoutOptions.Fill,
					Orientation = ScrollOrientation.Vertical,
					Content = new StackLayout { 
						Orientation = StackOrientation.Vertical,
						Children = { mainLayout }
					}
				};
			} catch (Exception exception) {
			}
		}

		private StackLayout layoutOverview ()
		{
			Label lblTSessionHead = new Label {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (28),
				TextColor = Color.White,
				Text = "about"
			};
			StackLayout hsHeading = new StackLayout {
				BackgroundColor = Color.Transparent,
				Children = {
					lblTSessionHead
				},
				Padding = new Thickness (0, 10, 0, 20)
			};

			var hsDescription1 = layoutDescription ("VelleLio App is designed to allow users keeep track of sessions being conducted in the event.");
			var hsDescription2 = layoutDescription ("It also allows them to mark the sessions as favourite and store in My Agenda. It has features like Push Notifications which enables the users to stay updated with latest VelleLio India news.");
			var poweredByImage = layoutImage ("imgPoweredBy", false);

			var layout = new StackLayout { 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness (10),
				BackgroundColor = Color.Transparent,
				Children = {
					hsHeading,
					hsDescription1,
					hsDescription2,
					poweredByImage
				}
			};

			return layout;
		}

		private StackLayout layoutDescription (string HeadingText)
		{
			var lblDescription = new Label {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (14),
				TextColor = Color.White,
				Text = HeadingText
			};
			// The top padding of -10 pulls each paragraph up toward the element above it, and the
			// bottom padding of 15 spaces it from the next one.
			var slDescriptionLayout = new StackLayout { 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = {
					lblDescription
				},
				Padding = new Thickness (0, -10, 0, 15)
			};
			return slDescriptionLayout;
		}

		private StackLayout layoutImage (string imageName, bool isHead)
		{

			// isHead picks the gap above the image: 0 for true and 125 for false. The page passes
			// false, so the powered-by image sits 125 units below the second paragraph.
			float top = (isHead) ? 0 : 125;
			Image headImage = new Image { 
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Source = imageName
			};

			var hsHeading = new StackLayout { 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = {
					headImage
				},
				Padding = new Thickness (0, top, 0, 15)
			};
			return hsHeading;
		}
	}
}
