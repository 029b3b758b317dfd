/*
 * Shows session filters in a list whose rows are FilterCell instances. The constructor builds the
 * list and then loads the filters. The list receives them only in OnAppearing, so the data is
 * already in place whenever the page is shown.
 */
using System;
using System.Collections.Generic;
using LantaVia.Data;
using Xamarin.Forms;

namespace LantaVia.Views
{
    class FilterListPage : ContentPage
    {
        ListView filterList;


        List<Models.SessionFilter> filters = new List<Models.SessionFilter>();

        public FilterListPage()
        {

            this.Title = "sessions";

            CreateView();

            // Loaded after CreateView, but the list is not bound until OnAppearing, so this order
            // does not affect what is displayed.
            filters = SessionFilterDataProvider.GetSessionFilter();

            this.Content = filterList;
        }

     
        void CreateView()
        {
            filterList = new ListView
                {
                    RowHeight = 100,
                    ItemTemplate = new DataTemplate(typeof(FilterCell))
                };
            filterList.ItemSelected += filterList_ItemSelected;
        }

        async void filterList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {

            }
            catch (Exception)
            {
                
                
            }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Reassigned each time the page appears, reusing the list that was loaded once in the
            // constructor.
            filterList.ItemsSource = filters;
            
        }
    }
}
