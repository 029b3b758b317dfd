/*
 * Builds a page that shows one session, bound to the Session passed in, with an agenda toggle icon
 * and a Feedback button. The constructor sets the binding context before building the layout,
 * because the layout builder reads that context to pick the agenda icon. Tapping the icon writes
 * an add or a remove to the agenda store, empties the shared buttonLayout field and puts a newly
 * built icon button in it. Tapping Feedback checks the network, then earlier feedback for this
 * session, then sign-in state, and opens the feedback page or the login page or shows an alert.
 */
using System;
using System.Linq;
using LantaVia.Models;
using Xamarin.Forms;
using LantaVia.Data;
using LantaVia.Helper;
using LantaVia.Views;

namespace LantaVia
{
	public class SessionDetailPage : ContentPage
	{
		StackLayout mainLayout;
		/// <summary>
		/// Filled by layoutSessionDetail; HandleClicked clears and refills it, so it must be
		/// assigned before any icon tap.
		/// </summary>
		StackLayout buttonLayout;
		Session _objSession;
		public SessionDetailPage (Session objSession)
		{
			// Must come before layoutSessionDetail runs, because CreateButton casts this context
			// and reads its id, which would throw if the context were unset.
			this.BindingContext = objSession;
            _objSession = objSession;

			Title = "sessions";

            BackgroundImage = "Background"; 
			BackgroundColor = Color.Transparent;

			mainLayout = layoutSessionDetail();

			var scrollView = new ScrollView {
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = ScrollOrientation.Vertical
			};

			var mainStackLayout = new StackLayout{
				Orientation = StackOrientation.Vertical
			};
			mainStackLayout.Children.Add (mainLayout);
			scrollView.Content = mainStackLayout;

			this.Content = scrollView;
		}

        /// <summary>
        /// Stacks, top to bottom, the Feedback button, a header row holding the fixed label and the
        /// agenda icon, then the title, date, location and description labels bound to the page's
        /// Session.
        /// </summary>
        StackLayout layoutSessionDetail()
        {
            var headerLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(28),
                TextColor = Color.White,
                Text = "sessions"
            };
            buttonLayout = new StackLayout
            {
                BackgroundColor = Color.Transparent
            };
            buttonLayout.Children.Add(CreateButton("btnUnlike.png"));

			var headerStackLayout = new StackLayout{
				BackgroundColor = Color.Transparent,
				Orientation = StackOrientation.Horizontal
			};
			headerStackLayout.Children.Add(headerLabel);
			headerStackLayout.Children.Add(buttonLayout);
			headerStackLayout.Padding = new Thickness(0,10,0,20);

			var titleLabel = new Label {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize(20),
				TextColor = Color.White,
			};
			// Paths are used as written; a path that matches no Session property leaves its label
			// empty without raising an error.
			titleLabel.SetBinding(Label.TextProperty, "title");

			var dateLabel = new Label {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize(14),
				TextColor = Color.Gray
			};
			dateLabel.SetBinding(Label.TextProperty, "ScheduleDateTime");

			var locnLabel = new Label {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Font = Font.SystemFontOfSize(14),
				TextColor = Color.Gray
			};
			locnLabel.SetBinding(Label.TextProperty, "location");
		
			var descriptionLabel = new Label {
				Font = Font.SystemFontOfSize(16),
				TextColor = Color.White,
				Text = "sample text here"
			};
			// Once the context supplies Abstract, the binding replaces the placeholder text.
			descriptionLabel.SetBinding(Label.TextProperty, "Abstract");

			var buttonFeedback = new Button{
				Text="Feedback",
				BorderRadius = 5,
				TextColor = Color.White,
				BackgroundColor = Color.Black
			};

			buttonFeedback.Clicked += ButtonFeedback_Clicked;

			var speakerWrapper = new StackLayout{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(10),
				BackgroundColor = Color.Transparent
			};
			speakerWrapper.Children.Add(buttonFeedback);
			speakerWrapper.Children.Add(headerStackLayout);
			speakerWrapper.Children.Add(titleLabel);
			speakerWrapper.Children.Add(dateLabel);
			speakerWrapper.Children.Add(locnLabel);
			speakerWrapper.Children.Add(descriptionLabel);

			var sessionDetailStackLayout = new StackLayout{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				BackgroundColor = Color.Transparent
			};
			sessionDetailStackLayout.Children.Add(speakerWrapper);

			return sessionDetailStackLayout;
		}
		async void ButtonFeedback_Clicked(object sender, EventArgs e)
		{
			// Any exception raised in this block is caught and dropped, so the tap then ends with
			// no message.
			try 
			{
                if(Common.isConnectedToNetwork())
                {
                    var sessionData = (Session)this.BindingContext;

                    // Earlier feedback is found by matching the session id; any match blocks a
                    // second submission with an alert.
                    var feedbackData = SessionDataProvider.GetSessionFeedback().Where(x => x.id == sessionData.id).FirstOrDefault();
                    if (feedbackData == null)
                    {
                        var isAuthenticated = App.AzureProvider.isUserAuthenticated();

                        // A zero result counts as signed out and opens the login page; any other
                        // value is handed on to FeedbackPage.
                        if (isAuthenticated != 0)
                        {
                            await this.Navigation.PushAsync(new FeedbackPage(_objSession,isAuthenticated));
                        }
                        else
                        {
                            // not authenticated
                            await this.Navigation.PushAsync(new LoginPage(_objSession));
                        }
                    }
                    else
                    {
                        this.DisplayAlert("Failure", "You have already submitted feedback for this session.", "Ok");
                    }
                }
                else
                {
                //show popup
                this.DisplayAlert("Failure", "No internet connection", "Ok");
                
                }
			} 
			catch (Exception)
			{
				
			}
		}

        /// <summary>
        /// The icon depends on whether the stored agenda holds this session's id: liked if it does,
        /// unliked if not, so the name passed in does not decide it.
        /// </summary>
        iiImageButton CreateButton(string iconName)
        {
            var sessionData = (Session)this.BindingContext;

            var checkedItem = SessionDataProvider.GetMyAgenda().Where(x => x.id == sessionData.id).FirstOrDefault();
            
            if (checkedItem != null)
            {
                // Checked 
                iconName = "btnLiked.png";
            }
            else
            {
                // Not Checked
                iconName = "btnUnlike.png";
            }
            var button = new iiImageButton
            {
                HorizontalOptions = LayoutOptions.Center,
                IconFileName = iconName,
                HeightRequest = 32,
                WidthRequest = 32
            };
            button.Clicked -= HandleClicked;

            button.Clicked += HandleClicked;
            
            return button;
        }


        /// <summary>
        /// Runs on each icon tap. The agenda is read again rather than trusting the icon; an entry
        /// that is found is removed by its id, and otherwise the session is added. IsAgenda on the
        /// bound Session is set to match.
        /// </summary>
        private void HandleClicked(object sender, EventArgs e)
        {
            // Clearing first keeps a single icon in the row once the replacement is added.
            buttonLayout.Children.Clear();
            string img = string.Empty;
            // img is the opposite of the tapped icon, but CreateButton picks its own icon from the
            // agenda as read after the update.
            if (((iiImageButton)sender).IconFileName == "btnLiked.png")
            {
                img = "btnUnlike.png";
                 
            }
            else
            {
                img = "btnLiked.png";
            }
            
            var sessionData = (Session)this.BindingContext;

            var checkedItem = SessionDataProvider.GetMyAgenda().Where(x => x.id == sessionData.id).FirstOrDefault();

            // Already in the agenda, so the session is removed.
            if (checkedItem != null)
            {
                // update in upload table
                sessionData.IsAgenda = false;
                SessionDataProvider.UpdateMyAgenda(checkedItem.id.ToString(), (int)Session.AgendaOperationEnum.REMOVE);
            }
            else
            {
                // Not Checked
                sessionData.IsAgenda = true;
                SessionDataProvider.UpdateMyAgenda(sessionData.id.ToString(), (int)Session.AgendaOperationEnum.ADD);
            }
            buttonLayout.Children.Add(CreateButton(img));
        }
	}
}
