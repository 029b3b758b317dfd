/*
 * Shows the news feed as a list: the constructor builds a ListView whose rows are NewsCell
 * instances, and OnAppearing fills it from App.AzureProvider.
 */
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

        void newsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The news is fetched when the page appears, without blocking the UI thread.
            news = await App.AzureProvider.GetNewsFeed();
            // The fetch repeats on every appearance and each result replaces the list's
            // ItemsSource; until the first fetch completes the list shows nothing.
            newsList.ItemsSource = news;
        }
    }
}
