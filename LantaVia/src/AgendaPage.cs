/*
 * Shows the user's saved agenda as a grouped list. Sessions from SessionDataProvider.GetMyAgenda
 * are sorted by start time, grouped by their Agenda value and bound to a ListView whose rows show
 * shortTitle and location. Tapping a row opens that session's details.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using LantaVia.Data;
using LantaVia.Models;
using Xamarin.Forms;

namespace LantaVia
{
	public class AgendaPage: ContentPage
	{
		public ObservableCollection<Session> Sessions { get; set; }
		public ObservableCollection<Grouping<string, Session>> SessionsGrouped { get; set; }


		public AgendaPage ()
		{
			Title = "My Agenda";
			BackgroundImage = "Background";
			BackgroundColor = Color.Transparent;
			Sessions = new ObservableCollection<Session> ();

			ListView list = new ListView ();
			// An agenda that fails to load shows as empty.
			List<Session> sessions = SessionDataProvider.GetMyAgenda () ?? new List<Session> ();
			// Sorting happens before grouping, and LINQ groups keep first-appearance order, so
			// groups are ordered by their earliest session and each keeps its sessions in start
			// order. For example, a 9:00 session under B and a 10:00 one under A put group B
			// first.
			IEnumerable<Grouping<string, Session>> sessionsGrouped = 
			(from session in sessions
				orderby session.begins
				group session by session.Agenda into sessionGroup 
				select new Grouping<string, Session> (sessionGroup.Key, sessionGroup));



			SessionsGrouped = new ObservableCollection<Grouping<string, Session>> (sessionsGrouped);

			list.ItemsSource = SessionsGrouped;

			list.IsGroupingEnabled = true;
			if (Device.OS != TargetPlatform.WinPhone) {
				list.GroupHeaderTemplate = new DataTemplate (typeof(AgendaHeaderCell));
			}
			list.HasUnevenRows = true;

			var template = new DataTemplate (typeof(Subcell));
			template.SetBinding (TextCell.TextProperty, "shortTitle");

			template.SetBinding (TextCell.DetailProperty, "location");

			list.ItemTemplate = template;

			list.ItemTapped += delegate(object sender, ItemTappedEventArgs args) {
				var sessionInfo = args.Item as Session;
				if (sessionInfo == null) return;

				Navigation.PushAsync (new SessionDetailWrapper (sessionInfo, true));
				// Clearing the selection removes the highlight, so the same row can be tapped
				// again.
				list.SelectedItem = null;
			};


			Content = list;
		}
	}
}
