/*
 * Lists every session grouped under its track name, with headers in track-name string order, and
 * opens a session's detail carousel when a row is tapped.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LantaVia.Models;
using LantaVia.Views;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class SessionsByTrackPage : ContentPage
    {

        public ObservableCollection<Session> Sessions { get; set; }
        public ObservableCollection<Grouping<string, Session>> SessionsGrouped { get; set; }

        public SessionsByTrackPage()
        {
            Title = "Sessions By Track";
            BackgroundImage = "Background";
            BackgroundColor = Color.Transparent;

            Sessions = new ObservableCollection<Session>();
            var list = new ListView();

            var allsessions = App.AllSessions;

            // OrderBy is stable, so within one track sessions keep their order from
            // App.AllSessions; for example, tracks B, A, B give an A group of one, then a B group
            // of two.
            var sessionsGroupedByTime = from session in allsessions orderby session.TrackName group session by session.TrackName into sessionGroup select new Grouping<string, Session>(sessionGroup.Key, sessionGroup);
            SessionsGrouped = new ObservableCollection<Grouping<string, Session>>(sessionsGroupedByTime);

            list.ItemsSource = SessionsGrouped;
            list.IsGroupingEnabled = true;

            // Windows Phone keeps the list's default group header.
            if (Device.OS != TargetPlatform.WinPhone)
            {
                list.GroupHeaderTemplate = new DataTemplate(typeof(TrackHeaderCell));
            }
            list.HasUnevenRows = true;

            var dtSubCell = new DataTemplate(typeof(Subcell));
            dtSubCell.SetBinding(TextCell.TextProperty, "shortTitle");
            dtSubCell.SetBinding(TextCell.DetailProperty, "location");
            list.ItemTemplate = dtSubCell;

            // When a cell is tapped on it calls this method
            list.ItemTapped += (sender, args) =>
            {
                // Taps on anything other than a Session are ignored; after the page is pushed, the
                // selection is cleared so the row can be tapped again.
                var session = args.Item as Session;
                if (session == null)
                {
                    return;
                }

                Navigation.PushAsync(new SessionDetailWrapper(session, true));
                list.SelectedItem = null;
            };
            Content = list;
        }
    }
}
