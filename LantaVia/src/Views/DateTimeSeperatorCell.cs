/*
 * Builds a list cell that shows one blue header with a date and time and, below it, an inner list
 * of sessions drawn with Subcell rows. The constructor builds the view tree through ParentView,
 * which also creates the inner list, then gives the sessions to that list and wires up selection.
 * The header labels bind to BeginDateString and BeginTimeString on the cell's binding context,
 * while each row binds to its own Session. Choosing a row pushes a SessionDetailWrapper through
 * the Navigation property, which whoever creates the cell must set first.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Collections.Generic;
using LantaVia.Models;


namespace LantaVia.Views
{
    class DateTimeSeperatorCell : ViewCell
    {
        /// <summary>
        /// Created inside ParentView, so it stays null until ParentView has run.
        /// </summary>
        private ListView subList;
        public INavigation Navigation { get; set; }


        public DateTimeSeperatorCell(List<Session> items)
        {
            try
            {
                // ParentView must run before the next line, because it is what creates subList.
                View = ParentView(items.Count);
                subList.ItemsSource = items;

                // Removing the handler before adding it keeps at most one subscription of this
                // handler on the inner list.
                subList.ItemSelected -= HandleItemSelected;
                subList.ItemSelected += HandleItemSelected;
            }
            catch (Exception)
            {
            }
        }

        private void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and that case needs no
            // navigation.
            if (e.SelectedItem != null)
            {
                NavigateTo((Session)e.SelectedItem);
            }
        }

        /// <summary>
        /// The handler casts the selected item to Session, so the inner list is expected to hold
        /// only Session items.
        /// </summary>
        async void NavigateTo(Session objSession)
        {
            await this.Navigation.PushAsync(new SessionDetailWrapper(objSession, true));
        }

        private StackLayout SessionHeaderLayout()
        {
            var calendarIcon = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerCalender",
                WidthRequest = 35,
                HeightRequest = 35

            };

            var date = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(14),
                TextColor = Color.White
            };

            var time = new Label
            {
                Font = Font.SystemFontOfSize(14),
                BackgroundColor = Color.Transparent,
                TextColor = Color.White
            };

            var DayIcon = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = "iconInnerDay",
                WidthRequest = 35,
                HeightRequest = 35

            };

            // These paths resolve against the cell's binding context, not against the inner list's
            // items.
            date.SetBinding(Label.TextProperty, "BeginDateString");
            time.SetBinding(Label.TextProperty, "BeginTimeString");

            var timeLayout = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Children = { time },
                Padding = new Thickness(0, 10, 0, 0)
            };

            var dateLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Children = { date },

                Padding = new Thickness(0, 10, 0, 0)
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#006bbc"),
                Children = { calendarIcon, dateLayout, timeLayout, DayIcon }
            };
            return layout;
        }

        private StackLayout ParentView(int itemCount)
        {
            // Height of the whole cell: a single session gets 100, otherwise 75 per session, so 3
            // sessions give 225.
            int height = itemCount == 1 ? 100 : 75 * itemCount;
            subList = new ListView
            {
                RowHeight = 65,
                ItemTemplate = new DataTemplate(typeof(Subcell)),
                BackgroundColor = Color.Transparent
            };


            var SessionsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                Children = { SessionHeaderLayout(), subList }
            };

            // The outer wrapper adds 20 of padding on the left, top and right, and carries the
            // computed height.
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(20, 20, 20, 0),
                BackgroundColor = Color.Transparent,
                Children = { SessionsLayout },
                HeightRequest = height

            };

            return layout;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

    }
}
