/*
 * Builds the home screen: a row of four image buttons above a content area, layoutContent, whose
 * one child is swapped to show session filters, a tweet list, resources or news. Each button
 * handler records the chosen view in _homeView, shows the shared spinner, builds a new panel into
 * parent and puts parent back once its data is in. OnAppearing reads _homeView to rebuild the
 * panel whenever the page is shown again. Tweets load through a lazily created command that
 * searches Twitter for the hashtag with LinqToTwitter, news comes from App.AzureProvider, and
 * picking a session filter or a news row pushes another page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using LantaVia.Models;
using Microsoft.WindowsAzure.MobileServices;
using LantaVia.Data;
using LantaVia.Views;
using LinqToTwitter;

namespace LantaVia
{
    public class HomePage : ContentPage, ICommonCommand
    {
        /// <summary>
        /// The swappable area under the nav row; handlers clear it and add one child, either indi
        /// or a panel.
        /// </summary>
        private StackLayout layoutContent;
        /// <summary>
        /// Search query sent to Twitter in ExecuteLoadTweetsCommand.
        /// </summary>
        private const string hashtag = "ObteBex"; 
        private ListView FilterListView;
        /// <summary>
        /// The panel currently shown or about to be shown. Handlers reassign it before loading, so
        /// the load's completion, or its catch, puts the newest panel back into layoutContent.
        /// </summary>
        private StackLayout parent;
        private ListView TwitterListView;
        private ListView NewsListView;
        /// <summary>
        /// One spinner shared by all panels, shown while a panel's data loads.
        /// </summary>
        private ActivityIndicator indi;
        /// <summary>
        /// The panel last chosen by a button; OnAppearing switches on it.
        /// </summary>
        private HomeView _homeView;

        public HomePage()
        {
            Title = "VelleLio India 2014";
            BackgroundImage = "Background";
            BackgroundColor = Color.Transparent;
            
            indi = new ActivityIndicator()
            {
                IsEnabled = true,
                IsRunning = true,
                Color = Color.White
            };          

            // parent must exist before MainLayout, which adds it to layoutContent; its list has no
            // items until OnAppearing or the sessions button fills it.
            parent = ParentCell();
            this.Content = MainLayout(); 
        }
        private StackLayout MainLayout()
        {
            var NavContent = NavLayout();
            layoutContent = new StackLayout();
            layoutContent.Children.Clear();
            layoutContent.Children.Add(parent);
            var main = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = {
                    NavContent,
                    layoutContent,                                     
                }
            };
            return main;
        }
        async void filterList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                var obj = (SessionFilter)e.SelectedItem;
                // Titles are matched as exact strings, so a title matching none of the five pushes
                // nothing. A null selection throws on obj.Title and the catch ends the handler.
                if (obj.Title == "All by Day")
                    await Navigation.PushAsync(new SessionTabPage());
                else
                     if (obj.Title == "My Agenda")
                    await Navigation.PushAsync(new AgendaPage());
                else
                    if (obj.Title == "By Speaker")
                    await Navigation.PushAsync(new SpeakerPage());
                else
                    if (obj.Title == "By Track")
                    await Navigation.PushAsync(new SessionsByTrackPage());
                else
                    if (obj.Title == "By Time")
                    await Navigation.PushAsync(new TimePage());
            }
            catch (Exception)
            {
            }
        }           
        StackLayout NavLayout()
        {
            // Four buttons at width 75 ask for 300 units, centered in the row; only the sessions
            // button also asks for height 50, inside a row of height 60.
            int widthReq = 75;
            int heightReq = 50;
            iiImageButton btnSession = new iiImageButton()
            {
                IconFileName = "imgInactiveSession.png",
                HeightRequest = heightReq,
                WidthRequest = widthReq
            };
            btnSession.Clicked += btnSession_Clicked;
            iiImageButton btnTweets = new iiImageButton()
            {
                IconFileName = "imgInactiveTwitter.png",
                WidthRequest = widthReq
            };
            btnTweets.Clicked += btnTweets_Clicked;
            iiImageButton btnResource = new iiImageButton()
            {
                IconFileName = "imgInactiveResource.png",
                WidthRequest = widthReq
            };
            btnResource.Clicked += btnResources_Clicked;

            iiImageButton btnNews = new iiImageButton()
            {
                IconFileName = "imgInactiveNews.png",
                WidthRequest = widthReq
            };
            btnNews.Clicked += btnNews_Clicked;
            var NavContent = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,                
                HeightRequest = 60,
                Children = { btnSession,  btnTweets, btnResource, btnNews }
            };
            return NavContent;
        }
        StackLayout ContentLayout()
        {
            StackLayout content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,               
                BackgroundColor = Color.Transparent,
                Children = { FilterListView, }
            };
            return content;
        }
        void btnSession_Clicked(object sender, EventArgs e)
        {
            try
            {
                _homeView = HomeView.Sessions;
                layoutContent.Children.Clear();
                layoutContent.Children.Add(indi);
                parent = ParentCell();
               
                FilterListView.BackgroundColor = Color.Transparent;
                var sessionFilter = SessionFilterDataProvider.GetSessionFilter();
                FilterListView.ItemsSource = sessionFilter;
                // ParentCell just built a new FilterListView, so the -= finds no handler on it and
                // the pair leaves exactly one subscription.
                FilterListView.ItemSelected -= filterList_ItemSelected;
                FilterListView.ItemSelected += filterList_ItemSelected;
                layoutContent.Children.Clear();
                layoutContent.Children.Add(parent);
            }
            catch (Exception ex)
            {

            }
        }
        async void btnTweets_Clicked(object sender, EventArgs e)
        {
            try
            {
                _homeView = HomeView.Twitter;
                layoutContent.Children.Clear();
                layoutContent.Children.Add(indi);
                // TwitterLayout must run before the command, since the load writes its results
                // into the TwitterListView this call creates.
                parent = TwitterLayout();
                       
                // Execute returns once the load reaches its first await; ExecuteLoadTweetsCommand
                // itself swaps the spinner for parent when it ends.
                this.LoadTweetsCommand.Execute(null);
            }
            catch (Exception ex)
            {

            }
        }
        void btnResources_Clicked(object sender, EventArgs e)
        {
            try
            {
                _homeView = HomeView.Resources;
                layoutContent.Children.Clear();
                // Resources need no loading, so the spinner is skipped and a new ResourcesPage is
                // added on each click.
                layoutContent.Children.Add(new ResourcesPage());
            }
            catch (Exception ex)
            {
            }
        }
        async void btnNews_Clicked(object sender, EventArgs e)
        {
            try
            {
                _homeView = HomeView.News;

                layoutContent.Children.Clear();
                layoutContent.Children.Add(indi);
                // Built before the await, so both the success path and the catch have a news panel
                // to put back.
                parent = NewsLayout();
                NewsListView.BackgroundColor = Color.Transparent;
                // Awaited, so the spinner stays on screen until the feed returns or throws.
                var news = await App.AzureProvider.GetNewsFeed();
                // Newest first. A failed load gives null, which throws here, and the catch then
                // reports it.
                var items = news.OrderByDescending(y => y.CreatedDt).ToList();
                
                NewsListView.ItemsSource = items;
                layoutContent.Children.Clear();
                layoutContent.Children.Add(parent);
            }
            catch (Exception)
            {
                // The news panel, left empty, replaces the spinner.
                DisplayAlert("Error", "Unable to load news.", "OK");
                layoutContent.Children.Clear();
                layoutContent.Children.Add(parent);
            }
           
       }
        StackLayout ParentCell()
        {
            // CreateView replaces FilterListView, so after every call the field points at the list
            // inside the returned layout.
            var listview = this.CreateView();
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(15),
                Children = { listview  },
                BackgroundColor = Color.Transparent
            };
            return layout;
        }
        ListView CreateView()
        {
            FilterListView = new ListView
            {
                RowHeight = 80,
                ItemTemplate = new DataTemplate(typeof(FilterCell))
            };
            return FilterListView;
        }
       
        StackLayout TwitterLayout()
        {
            var tsView = TwitterView();
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(15),
                Children = { tsView},
                BackgroundColor = Color.Transparent
            };
            return layout;
        }
        ListView TwitterView()
        {
            TwitterListView = new ListView
            {
                RowHeight = 125,
                ItemTemplate = new DataTemplate(typeof(TweetCell))
            };
            return TwitterListView;
        }
        StackLayout NewsLayout()
        {
            var nsView = NewsView();
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                 Padding = new Thickness(5),
                Children = { nsView },
                BackgroundColor = Color.Transparent
            };
            return layout;
        }
        ListView NewsView()
        {
            NewsListView = new ListView
            {
                BackgroundColor = Color.Transparent,
                RowHeight = 105,
                ItemTemplate = new DataTemplate(typeof(NewsCell))
            };
            // NewsListView was just created, so the -= removes nothing and the pair attaches one
            // handler.
            NewsListView.ItemSelected -= HandleNewsItemSelected;
            NewsListView.ItemSelected += HandleNewsItemSelected;
            return NewsListView;
        }
        /// <summary>
        /// The cast assumes every row is a VellelioNews. Selection is never cleared, so tapping the
        /// same row again raises no new event.
        /// </summary>
        void HandleNewsItemSelected(object sender, SelectedItemChangedEventArgs e){
            NavigateToNewsDetail((VellelioNews)e.SelectedItem);
        }
        async void NavigateToNewsDetail(VellelioNews obj)
        {
            // Pushes onto this page's navigation stack, handing the selected item to the detail
            // page.
            await Navigation.PushAsync(new NewsDetailPage(obj));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
           
            try
            {
                
                // Runs each time the page shows, such as when a pushed page is popped. Sessions
                // get a new filter list with fresh data, Resources a new ResourcesPage, and News
                // keeps the list already on screen. HomeView.Twitter has no case, so it takes the
                // default branch and the session filters replace the tweets while _homeView stays
                // Twitter.
                switch(_homeView)
                {
                    case HomeView.Sessions:
                        layoutContent.Children.Clear();
                        parent = ParentCell();
                        FilterListView.BackgroundColor = Color.Transparent;
                         var sessionFilter = SessionFilterDataProvider.GetSessionFilter();
                         FilterListView.ItemsSource = sessionFilter;
                         FilterListView.ItemSelected -= filterList_ItemSelected;
                         FilterListView.ItemSelected += filterList_ItemSelected;
                         layoutContent.Children.Add(parent);
                          break;
                     case HomeView.Resources:
                            layoutContent.Children.Clear();
                            layoutContent.Children.Add(new ResourcesPage());
                            break;
                     case HomeView.News:
                            break;
                     default:
                            layoutContent.Children.Clear();
                            parent = ParentCell();

                            FilterListView.BackgroundColor = Color.Transparent;
                            var sess = SessionFilterDataProvider.GetSessionFilter();
                            FilterListView.ItemsSource = sess;
                            FilterListView.ItemSelected -= filterList_ItemSelected;
                            FilterListView.ItemSelected += filterList_ItemSelected;
                            layoutContent.Children.Add(parent);

                      break;
                }                
               
            }
            catch (Exception ex)
            {
                
            }
        }
       
        Command _loadTweetsCommand;
        List<Twitter> Tweets = new List<Twitter>();

        public Command LoadTweetsCommand
        {
            get
            {
                // Created on first read and kept in the field, so every later read returns the
                // same Command.
                return _loadTweetsCommand ?? (_loadTweetsCommand = new Command(ExecuteLoadTweetsCommand));
            }
        }

        async void ExecuteLoadTweetsCommand()
        {
            // IsBusy, the Page property, stops loads from overlapping: a click during a load
            // returns here. Because parent and TwitterListView are read only when the running load
            // finishes, its results land in the panel the newest click built.
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                // App-only authorization: AuthorizeAsync trades the store's consumer key and
                // secret for a bearer token, and it must finish before the TwitterContext queries.
                LinqToTwitter.ApplicationOnlyAuthorizer auth = new LinqToTwitter.ApplicationOnlyAuthorizer();

                var store = new InMemoryCredentialStore();
                store.ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
                store.ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
                
                auth.CredentialStore = store;

                await auth.AuthorizeAsync();
                var twitterCtx = new TwitterContext(auth);
                // The query runs only at ToListAsync. Count asks for at most 20 statuses, and
                // IncludeEntities asks for entity data with each status.
                var twts = from tweet in twitterCtx.Search
                           where tweet.Type == SearchType.Search &&
                                 tweet.Query == hashtag &&
                                 tweet.Count == 20 &&
                                 tweet.IncludeEntities == true
                           select tweet;

                List<Search> tweetResponse = await twts.ToListAsync();
                
                // Each Search result holds a list of statuses; SelectMany flattens them into one
                // Twitter row per status, with the date as two-digit day, two-digit month and
                // four-digit year split by dashes, and the author's screen name as the handle.
                List<Twitter> result = 
                    tweetResponse.SelectMany(
                          tweet => tweet.Statuses,
                          (tweet, s) => new Twitter
                          {
                              Tweet = s.Text,
                              CreatedDate = s.CreatedAt.ToString("dd-MM-yyyy"),
                              Handle = s.User.ScreenNameResponse
                          }).ToList();
                               
                // The same Tweets list is cleared and refilled rather than replaced, so it holds
                // only the latest results.
                Tweets.Clear();
                foreach (Twitter t in result)
                {
                    Tweets.Add(t);
                }
                TwitterListView.BackgroundColor = Color.Transparent;
                TwitterListView.ItemsSource = Tweets;
                
                layoutContent.Children.Clear();
                layoutContent.Children.Add(parent);
            }
            catch (Exception ex)
            {
                // The alert is raised on this page, and the tweets panel, left empty, replaces the
                // spinner.
                DisplayAlert("Error", "Unable to load twitter.", "OK");
                layoutContent.Children.Clear();
                layoutContent.Children.Add(parent);

            }
            // Reached after either the try or the catch, so a failed load still frees the command
            // for the next click.
            IsBusy = false;

        }

      
        /// <summary>
        /// Pushes the news list page; an exception from the push ends the method with no alert.
        /// </summary>
        public async void PushToPage()
        {
            try
            {
                await Navigation.PushAsync(new NewsListPage());
            }
            catch
            {
                
            }
        }    


        public bool isNetworkConnected()
        {
            return false;
        }

        public void AuthorizeDevice()
        {
        }
    }
    
}
