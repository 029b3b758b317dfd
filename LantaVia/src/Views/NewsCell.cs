/*
 * Defines a list cell for one news item: a vertical stack that holds the item's header and story
 * line, bound to the paths NewsHeader and StoryLine, followed by a one-unit strip with a coloured
 * background. On iOS the cell's Height is set again whenever its binding context changes.
 */
using Xamarin.Forms;
using LantaVia.Models;
using LantaVia;

namespace LantaVia.Views
{
    class NewsCell : iiViewCell
	{
        public NewsCell()
        {   
			StackLayout mainLayout = Mainlayout(); 
			StackLayout emptyLayout = EmptyLayout();
			BackgroundImage = "bgNewsContent";
            View = new StackLayout
            {
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.StartAndExpand,
				Children = { mainLayout, emptyLayout },
				MinimumHeightRequest = 100,
            };          
        }

		StackLayout Mainlayout()
		{
			ImageLayout ();
			StackLayout newsLayout = NewsLayout ();
			return new StackLayout{ 			
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.StartAndExpand,
					Children = { newsLayout },
					MinimumHeightRequest = 100,
			};
		}

		StackLayout ImageLayout()
		{
			Image image = new Image { 
				HorizontalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent,
				WidthRequest = 40,
				HeightRequest = 40,
				Source = "news-icon"
			};

			return new StackLayout 
			{ 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Padding = new Thickness(15,15,15,15),
				Children = { image },
				MinimumHeightRequest = 100,
			};

		}

		private static StackLayout NewsLayout()
		{

			Label labelNewsHeader = new Label { 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (16),
				TextColor = Color.Black,
			};
			Label labelStoryLine = new Label { 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (14),
				TextColor = Color.Black,
			};
			// These paths must match property names on the bound news item; until a context is
			// set, both labels have no text.
			labelNewsHeader.SetBinding (Label.TextProperty, "NewsHeader");
			labelStoryLine.SetBinding (Label.TextProperty, "StoryLine");

			return new StackLayout{ 									
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(20, 20, 20,20),
				Children = { labelNewsHeader, labelStoryLine },
				MinimumHeightRequest = 100,
			};
		}


		/// <summary>
		/// These constants feed only the iOS row-height calculation in OnBindingContextChanged.
		/// </summary>
		const int avgCharsInRow = 35;
		const int defaultHeight = 44;
		const int extraLineHeight = 20;

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();                        
			if (Device.OS == TargetPlatform.iOS) {
				// total is fixed at 100, so the result does not depend on the bound item: 100 - 70
				// = 30, then 30 / 35 = 0 in integer division, so Height is 44 + 0 * 20 = 44.
				int minHeight = 70;
				int total = 100;
				if (total < minHeight)
					Height = defaultHeight;
				else {
					total = total - minHeight;
					int multiplyBy = total / avgCharsInRow;                    
					Height = defaultHeight + (multiplyBy * extraLineHeight);
				}
			}
		}
		StackLayout EmptyLayout()
		{
			// The dot has the same colour as the strip's background, so it does not show, and it
			// keeps the label from being empty.
			Label labelEmpty = new Label { 
				Text = ".",
				HeightRequest = 1,
				TextColor = Color.FromHex ("#5790ae")
			
			};
			return new StackLayout{ 
				MinimumHeightRequest = 1, 				
				Children = { labelEmpty },
				BackgroundColor =  Color.FromHex ("#5790ae")
			};
		}
    }
}
