/*
 * Lists one conference day's sessions, grouped by start time, and opens a session's detail
 * carousel when a row is tapped. The day number picks the tab title, the icon and the date string;
 * sessions come from the app-wide session list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LantaVia.Models;
using LantaVia.Views;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class SchedulePage : ContentPage
    {
        public ObservableCollection<Session> Sessions { get; set; }
        public ObservableCollection<Grouping<string, Session>> SessionsGrouped { get; set; }

        public SchedulePage(int Day)
        {
            Title = "Sessions By Time";
            BackgroundImage = "Background";
            BackgroundColor = Color.Transparent;

            Sessions = new ObservableCollection<Session>();
            var list = new ListView();

            var allsessions = App.AllSessions;
            List<Session> filterByDaySessions;

            // Only 1 selects the first day; any other value, such as 2 or 0, gives the second.
            // Dates are matched as exact strings, and Convert.ToDateTime parses begins with the
            // current culture, throwing if a value cannot be parsed.
            if (Day == 1)
            {
                Title = "Wednesday"; // <-- Title
                Icon = "Day1.png"; // <-- Icon
                filterByDaySessions = allsessions.Where(x => x.BeginDateString == "05-11-2014").OrderBy(y => Convert.ToDateTime(y.begins)).ToList<Session>();
            }
            else
            {
                Title = "Thrusday"; // <-- Title
                Icon = "Day2.png"; // <-- Icon
                filterByDaySessions = allsessions.Where(x => x.BeginDateString == "06-11-2014").OrderBy(y => Convert.ToDateTime(y.begins)).ToList<Session>();
            }

            // The query re-sorts by begins as a string, and groups appear in the order of their
            // first session. Sessions with the same StartDateTime share one header, so values A,
            // A, B give a group of two and a group of one.
            var sessionsGroupedByTime = from session in filterByDaySessions orderby session.begins group session by session.StartDateTime into sessionGroup select new Grouping<string, Session>(sessionGroup.Key, sessionGroup);
            SessionsGrouped = new ObservableCollection<Grouping<string, Session>>(sessionsGroupedByTime);

            list.ItemsSource = SessionsGrouped;
            list.IsGroupingEnabled = true;

            // On Windows Phone no header template is set, so the list's default group header is
            // used.
            if (Device.OS != TargetPlatform.WinPhone)
            {
                list.GroupHeaderTemplate = new DataTemplate(typeof(TimeHeaderCell));
            }
            list.HasUnevenRows = true;
            
            var dtSubCell = new DataTemplate(typeof(Subcell));
            dtSubCell.SetBinding(TextCell.TextProperty, "shortTitle");
            dtSubCell.SetBinding(TextCell.DetailProperty, "location");
            list.ItemTemplate = dtSubCell;

            // When a cell is tapped on it calls this method
            list.ItemTapped += (sender, args) =>
            {
                var session = args.Item as Session;
                if (session == null)
                {
                    return;
                }
                
                Navigation.PushAsync(new SessionDetailWrapper(session,true));
                // Clearing the selection lets the same row be tapped again.
                list.SelectedItem = null;
            };
            Content = list;
        }
    }
}
