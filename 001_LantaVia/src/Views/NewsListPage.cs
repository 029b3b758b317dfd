using System.Collections.Generic;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class NewsListPage : ContentPage
    {
        ListView newsList;
        List<Models.VellelioNews> news = new List<Models.VellelioNews>();

        public NewsListPage()
        {
            Title = "News";
            CreateNewsListView();

            // Blocks the constructor on the network call via Result; a failure here surfaces as an
            // AggregateException out of the constructor.
            news = App.AzureProvider.GetNewsFeed().Result;
            Content = newsList;

        }

        void CreateNewsListView()
        {
            newsList = new ListView
            {
                ItemTemplate = new DataTemplate(typeof(NewsCell))
            };

            newsList.ItemSelected += newsList_ItemSelected;
        }

        /// <summary>
        /// Selection is wired but has no action, so tapping an item does nothing.
        /// </summary>
        void newsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The list is only filled on appearing, so it shows the news fetched in the
            // constructor.
            newsList.ItemsSource = news;
        }
    }
}
