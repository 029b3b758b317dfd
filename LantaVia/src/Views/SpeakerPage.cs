/*
 * Shows the speakers from SessionDataProvider.GetSessionSpeakers in a list that gives each one a
 * photo, name and tagline, and pushes a SpeakerDetailWrapper for the selected speaker. The
 * constructor fetches the list and shows a spinner above the still-empty ListView. OnAppearing
 * then assigns the list as the item source, clears any selection and hides the spinner, so the
 * rows appear only once the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Xamarin.Forms;
using LantaVia.Models;
using LantaVia.Data;

namespace LantaVia.Views
{	
	public class SpeakerPage : ContentPage
	{
		ListView speakerList;
		List<Speaker> speakers;
		/// <summary>
		/// This spinner is visible until OnAppearing first runs.
		/// </summary>
		ActivityIndicator indi = new ActivityIndicator{ IsEnabled = true, IsRunning = true,Color = Color.White};
		public SpeakerPage ()
		{
			this.Padding = new Thickness (0, 20, 0, 0);
			this.BackgroundImage = "Background";
			this.BackgroundColor = Color.Transparent;
			this.Title = "speakers";
			CreateSpeakersListView ();
			speakers = SessionDataProvider.GetSessionSpeakers();
			this.Content = new StackLayout {
				 Orientation = StackOrientation.Vertical,
				 Children = {
				 	indi,
					speakerList,
					
				}
			};
		}
		private void CreateSpeakersListView()		
		{
			var cell = new DataTemplate (typeof(SpeakersCell));

			speakerList = new ListView {
				ItemTemplate = cell,
				RowHeight = 85,
				BackgroundColor = Color.Transparent
			};

			// Removing the handler before adding it keeps a single handler attached.
			speakerList.ItemSelected -= HandleItemSelected;
			speakerList.ItemSelected += HandleItemSelected;		
		}

		void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// A null selection comes from OnAppearing clearing the selection, and it must not
			// trigger navigation.
			if (e.SelectedItem != null) 
			{				
			    NavigateTo ((Speaker)e.SelectedItem);
			}
		}

		async void NavigateTo(Speaker obj)
		{
			 await Navigation.PushAsync(new SpeakerDetailWrapper (obj));
		}
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// The items are assigned on every appearance, from the list fetched once in the
			// constructor.
			speakerList.ItemsSource = speakers;
			speakerList.SelectedItem = null;
			indi.IsEnabled = false;
			indi.IsRunning = false;
			indi.IsVisible = false;
		}
	}

	class SpeakersCell: iiViewCell 
	{
		public INavigation Navigation { get; set; }
		List<Speaker> speakers;
		/// <summary>
		/// Binds a fixed 65 by 65 image to the bound item's imagePath.
		/// </summary>
		private static StackLayout ImageLayout()
		{
			var image = new Image{ 
				HorizontalOptions = LayoutOptions.Start,
				BackgroundColor = Color.Transparent,
				WidthRequest = 65,
				HeightRequest = 65,
			};
			image.SetBinding (Image.SourceProperty, new Binding ("imagePath"));
			return new StackLayout {
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation= StackOrientation.Vertical,
				BackgroundColor = Color.Transparent,
				Children = {image}
			};
		}
		private static StackLayout NameLayout ()
		{ 	
			var nameLabel = new Label{
				HorizontalOptions  = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize(14),
				TextColor = Color.White
			};

			var taglineLabel = new Label{
				HorizontalOptions  = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize(12),
				TextColor = Color.White
			};
			// The name and tagline paths bind to properties of the row's bound item.
			nameLabel.SetBinding (Label.TextProperty, "name");
			taglineLabel.SetBinding (Label.TextProperty, "tagline");

			return new StackLayout { 
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation= StackOrientation.Vertical,
				Padding = new Thickness(10),
				Children ={nameLabel,taglineLabel}
			};
		}
  		public SpeakersCell()
		{
			View = ParentView ();
			BackgroundImage =  "no-image.png";
		}

		/// <summary>
		/// Places the image and the name and tagline block side by side inside two vertical
		/// wrappers, with 20 units of padding on the left, top and right.
		/// </summary>
		StackLayout ParentView()
		{
			return new StackLayout {
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation= StackOrientation.Vertical,
				Padding = new Thickness(20, 20, 20, 0),
				BackgroundColor = Color.Transparent,
				Children = {
					new StackLayout {
						HorizontalOptions = LayoutOptions.StartAndExpand,
						Orientation= StackOrientation.Vertical,
						Padding = new Thickness(0),
						BackgroundColor = Color.Transparent,
						Children = {
							new StackLayout {
							Orientation= StackOrientation.Horizontal,
							Children ={ImageLayout(),NameLayout()}
						} }
					} }
			};
		}		
	}

}
