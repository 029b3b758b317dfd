/*
 * Shows a given list of sessions as transparent rows drawn with Subcell, and pushes a
 * SessionDetailPage for the selected session. The selection is cleared each time the page
 * reappears, so the same row can be chosen again.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Xamarin.Forms;

using LantaVia.Models;
using LantaVia.Data;

namespace LantaVia
{
	public class SpeakerSessions : ContentPage
	{
		ListView sessionsView;
		List<Session> speakerSessions;

		public SpeakerSessions (List<Session> objSessions)
		{
			this.BackgroundImage = "Background";
			this.BackgroundColor = Color.Transparent;
			speakerSessions = objSessions;

			CreateSessionsListView ();
			sessionsView.ItemsSource = objSessions;

			this.Content = new StackLayout {
				BackgroundColor = Color.Transparent,
				Children = {sessionsView}
			};
		}

		private void CreateSessionsListView()		
		{
			sessionsView = new ListView {

				BackgroundColor = Color.Transparent,
				ItemTemplate = new DataTemplate(typeof(Subcell)),
				RowHeight = 50
			};
			// Removing the handler before adding it keeps it attached only once, even if this
			// method runs again.
			sessionsView.ItemSelected -= HandleItemSelected;
			sessionsView.ItemSelected += HandleItemSelected;	
		}
		void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
		{	
			// SelectedItem is null when OnAppearing clears the selection, and skipping that case
			// avoids a failed cast and a second navigation.
			if (e.SelectedItem != null) 
			{				
				NavigateTo((Session)e.SelectedItem);
			}		
		}																	

		async void NavigateTo(Session obj)
		{
			await Navigation.PushAsync(new SessionDetailPage(obj));
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// remove highlight on select
			sessionsView.SelectedItem = null;
		}   
	}	
}
