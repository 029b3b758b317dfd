/*
 * Builds a read-only detail page for one Speaker: the Speaker becomes the page's binding context,
 * and nested StackLayouts inside a vertical ScrollView show a heading, a row with the speaker
 * photo beside name and position, and the bio text. Each factory method builds one piece and its
 * caller composes them: MainLayout calls layoutSpeaker, which calls layoutImage and layoutBio, and
 * layoutBio calls layoutName and layoutPosition. Speaker data reaches the views only through
 * bindings to the paths bio, imagePath, name and tagline. The literal texts and the fixed image
 * path are initial values that those bindings replace.
 */
using Xamarin.Forms;
using LantaVia.Models;

namespace LantaVia
{    
	public class KeynoteSpeakerPage : ContentPage
	{
		/// <summary>
		/// Holds the composed body, built once in the constructor and wrapped in the scroll view's
		/// inner stack.
		/// </summary>
		StackLayout mainLayout;

		public KeynoteSpeakerPage(Speaker objSpeakers)
		{
			// Set before the child views are built and attached, so every bound child inherits the
			// Speaker as its context through the visual tree.
			BindingContext = objSpeakers;
			BackgroundImage = "Background";
			BackgroundColor = Color.Transparent;
			mainLayout = MainLayout ();
			Content = new ScrollView
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation=ScrollOrientation.Vertical,
				Content = new StackLayout
				{
					Orientation = StackOrientation.Vertical,					
						Children = { 
							mainLayout,
						},
				}
			};
		}
		StackLayout MainLayout()
		{		
			Label label = new Label { 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (28),
				TextColor = Color.White,
				Text = "bio"
			};
			StackLayout layoutspeaker = layoutSpeaker ();
			Label labelBio = new Label { 
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize (16),
				TextColor = Color.White,
				Text = "Sample Description Here"
			};
			// The binding replaces the sample text with the speaker's bio, so the path must match
			// a Speaker property name.
			labelBio.SetBinding (Label.TextProperty, "bio");

			StackLayout layout= new StackLayout { 
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Vertical,
				Children = { label,layoutspeaker,labelBio},
				Padding = new Thickness(10),
			};

			return layout;

		}
		/// <summary>
		/// Puts the photo and the name/position column side by side; the 45-unit bottom padding
		/// spaces this row from the bio label below it.
		/// </summary>
		StackLayout layoutSpeaker()
		{
			StackLayout layoutImage = this.layoutImage ();
			StackLayout layoutBio = this.layoutBio ();
			return new StackLayout
			{ 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.Transparent,
				Children = { layoutImage, layoutBio },
				Padding = new Thickness(0,0,0,45)
			};
		}

		StackLayout layoutImage()
		{
			Image image = new Image { 
				HorizontalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent,
				WidthRequest = 175,
				HeightRequest = 150,
				Source = "/images/speakers/speaker.jpg"
			};

			// This binding overrides the fixed Source set above, so the shown image comes from the
			// speaker's imagePath value.
			image.SetBinding (Image.SourceProperty, new Binding ("imagePath"));


			return new StackLayout 
			{ 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = { image },
			};

		}

		StackLayout layoutBio()
		{
			StackLayout layoutName = this.layoutName ();
			StackLayout layoutPosition = this.layoutPosition ();
			return new StackLayout
			{ 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = { layoutName, layoutPosition },
				Padding = new Thickness(0,20,0, 0)
			};

		}




		StackLayout layoutName()
		{
			// The caption is a fixed dark-blue label; only the white label under it is bound.
			Label labelName = new Label 
			{ 
				Text = "name",
				Font = Font.SystemFontOfSize (14),
				TextColor = Color.FromHex ("#051a2b")
			};

			Label labelNameContent = new Label 
			{ 
				Text = "Sample Speaker" ,
				Font = Font.SystemFontOfSize (16),
				TextColor = Color.White,
			};
			labelNameContent.SetBinding (Label.TextProperty, "name");

			return new StackLayout
			{ 
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				BackgroundColor = Color.Transparent,
				Children = { labelName, labelNameContent },
			};
		}

		StackLayout layoutPosition()
		{
			Label labelPosition = new Label 
			{ 
				Text = "position",
				Font = Font.SystemFontOfSize (14),
				TextColor = Color.FromHex ("#051a2b")
			};

			Label labelPositionContent = new Label 
			{ 
				Text = "Chairman, Sample Company",
				Font = Font.SystemFontOfSize (16),
				TextColor = Color.White,
			};
			// The position value comes from the tagline path, not from a path named position as
			// the caption might suggest.
			labelPositionContent.SetBinding (Label.TextProperty, "tagline");

			return new StackLayout
			{ 
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				BackgroundColor = Color.Transparent,
				Children = { labelPosition, labelPositionContent },
			};
		}
	}

}
