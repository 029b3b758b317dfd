/*
 * Lists every session from App.AllSessions, grouped under headers by start time, and opens a
 * SessionDetailWrapper for a tapped session.
 */
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using LantaVia.Models;

namespace LantaVia
{
	public class TimePage : ContentPage 
	{       
		public ObservableCollection<Session> Sessions { get; set; }

		public ObservableCollection<Grouping<string, Session>> SessionsGrouped { get; set; }

		public TimePage ()
		{
			Title = "Sessions By Time";
			BackgroundImage = "Background";
			BackgroundColor = Color.Transparent;

            Sessions = new ObservableCollection<Session>();

            var list = new ListView();

			var sessions = App.AllSessions;


			// Sorting by begins before grouping orders the groups by their earliest session, and
			// sessions sharing a StartDateTime value fall into one group.
			var t = from session in sessions
				orderby session.begins
				group session by session.StartDateTime into sessionGroup
				select new Grouping<string, Session>(sessionGroup.Key, sessionGroup);
		
			SessionsGrouped  = new ObservableCollection<Grouping<string , Session>>(t);
	   
			list.ItemsSource = SessionsGrouped;
			list.IsGroupingEnabled = true;
			// Windows Phone keeps the default group header instead of TimeHeaderCell.
			if (Device.OS != TargetPlatform.WinPhone) {
				list.GroupHeaderTemplate = new DataTemplate (typeof(TimeHeaderCell));
			}
			list.HasUnevenRows = true;
			var subcellTemp = new DataTemplate (typeof(Subcell));

			subcellTemp.SetBinding(TextCell.TextProperty, "shortTitle");
			subcellTemp.SetBinding(TextCell.DetailProperty, "location");

            list.ItemTemplate = subcellTemp;

			list.ItemTapped += (sender, args) => {
				// Tapped items that are not a Session are ignored.
				var session = args.Item as Session;
				if (session == null)
					return;
				Navigation.PushAsync (new SessionDetailWrapper(session,isSession:true));
				// Clearing the selection keeps the tapped row from staying highlighted.
				list.SelectedItem = null;
			};
		
				Content = list;
		}
}
}
