/*
 * Builds a sessions page whose ListView groups App.AllSessions by their begins value, one group
 * per distinct value. Each group is a Grouping keyed by begins and gets a HeaderCell header on
 * platforms other than Windows Phone. Each session is shown with a Subcell bound to its short
 * title and location. Tapping a session pushes a DetailsPage for it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LantaVia.Data;
using LantaVia.Models;
using Xamarin.Forms;

namespace LantaVia.Views
{
    public class MonkeysPage : ContentPage
    {
        public MonkeysPage()
        {
            Title = "Sessions";
            BackgroundImage = "Background";
            BackgroundColor = Color.Transparent;
            Sessions = new System.Collections.ObjectModel.ObservableCollection<Session>();
            var list = new ListView();
            var sessionList = App.AllSessions;
            // Sorting before grouping makes the groups come out in sorted order, because grouping
            // keeps first-appearance order. For example, begins values 10:00, 09:00 and 10:00 give
            // two groups: 09:00 first, then 10:00 with two items. The sort compares strings, not
            // times.
            var sorted = from session in sessionList
                         orderby session.begins
                         group session by session.begins
                         into sessionGroup
                         select new Grouping<string, Session>(sessionGroup.Key, sessionGroup);


            SessionsGrouped = new System.Collections.ObjectModel.ObservableCollection<Grouping<string, Session>>(sorted);

            list.ItemsSource = SessionsGrouped;
            list.IsGroupingEnabled = true;

            if (Device.OS!=TargetPlatform.WinPhone)
            {
               list.GroupHeaderTemplate = new DataTemplate(typeof(HeaderCell));
            }
           
            list.HasUnevenRows = true;
            
            var dataTemplate = new DataTemplate(typeof(Subcell));
            dataTemplate.SetBinding(TextCell.TextProperty, "shortTitle");
            dataTemplate.SetBinding(TextCell.DetailProperty, "location");          
            list.ItemTemplate = dataTemplate;
            list.ItemTapped += (object sender, ItemTappedEventArgs args) =>
            {
                var session = args.Item as Session;
                if (session == null)
                {
                    return;
                }
              
                Navigation.PushAsync(new DetailsPage(session));
                // Clears the highlighted selection after navigation starts.
                list.SelectedItem = null;
            };

            Content = list;
        }
        public ObservableCollection<Session> Sessions { get; set; }

        public ObservableCollection<Grouping<string, Session>> SessionsGrouped { get; set; }
    }

    public class AspectImageCell : ImageCell
    {
        public AspectImageCell()
        {
        }
    }
}
