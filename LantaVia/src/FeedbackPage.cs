/*
 * Builds a feedback form for one session. The form has three rating pickers, a comment entry, a
 * consent checkbox and a Submit button, stacked inside a scroll view. The constructor stores the
 * session and user id, then calls MainLayout, which creates the pickers and the entry into fields
 * that the submit handler reads later. On submit, each picker index becomes a rating from 4 down
 * to 1. The ratings are combined with device info, the comment and the consent flag into one
 * feedback item. The item is posted, the session is recorded locally, and the page pops back to
 * the root.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using LantaVia.Models;

namespace LantaVia
{
    public class FeedbackPage : ContentPage
    {
        /// <summary>
        /// Starts checked, so the first checkbox drawn shows the checked icon; the feedback sends
        /// it as ToContact.
        /// </summary>
        bool _isChecked = true;
        /// <summary>
        /// Holds only the checkbox button. HandleClicked empties and refills it, so the icon
        /// changes by replacing the whole button.
        /// </summary>
        StackLayout buttonLayout;
        int userId;
        /// <summary>
        /// The pickers list these keys in the order the dictionary enumerates them. CalculateRating
        /// assumes index 0 is the top rating and index 3 the lowest; these values are not read on
        /// submit.
        /// </summary>
        Dictionary<string, int> listOptions = new Dictionary<string, int>()
        {
            {"4 - Excellent", 4}, {"3", 3}, {"2", 2}, {"1 - Poor", 1}
        };

        /// <summary>
        /// The three pickers and the comment entry are assigned by the layout builders that
        /// MainLayout calls, and they are read in ButtonSubmit_Clicked.
        /// </summary>
        Picker pickerSessionContent;
        Picker pickerSessionPresenter;
        Picker pickerSessionQuality;
        Entry InputComments;
        Session _objSession;
        public FeedbackPage(Session objSession, int _userId)
        {
            _objSession = objSession;
            userId = _userId;

            // The transparent background colour lets the named background image show through
            // behind the form.
            BackgroundImage = "Background";
            BackgroundColor = Color.Transparent;

            // MainLayout must run before the page can be submitted, because it creates every
            // control that the submit handler reads.
            var layout = MainLayout();
            var scroll = new ScrollView
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = ScrollOrientation.Vertical,
                    Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children = { layout },
                            Padding = new Thickness(10, 10)
                        }
                };

            this.Content = scroll;
        }

        StackLayout MainLayout()
        {
            Label TitleLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(28),
                TextColor = Color.White,
                Text = "Feedback"
            };
            // Assigned to the field so HandleClicked can swap the checkbox inside it later.
            // CreateButton reads _isChecked here, which is still true, so the first icon drawn is
            // the checked one.
            buttonLayout = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Children = { CreateButton() }
            };
            Label FeedbackLabel = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Font = Font.SystemFontOfSize(12),
                TextColor = Color.White,
                Text = "By filling in the feeback form I agree to be contacted by Microsoft and their affiliated partners on pertinient security, product, services and event information vial E-mail/ Mobile/ Postal Address."
            };
            // The consent checkbox and its text, shown above the Submit button.
            StackLayout CheckLayout = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Horizontal,
                Children = { buttonLayout, FeedbackLabel },
                Padding = new Thickness(0, 10, 0, 20)
            };
            var sessioncontentLayout = ContentPickerLayout("* Quality of Session Content");
            var sessionpresenterLayout = PresenterPickerLayout("* Quality of Session Delivery");
            var sessionqualityLayout = QualityPickerLayout("* Overall Session Quality");
            var commentLayout = CommentLayout();
            // Placed last in the stack, below the consent row. Its Clicked event is wired to
            // ButtonSubmit_Clicked.
            Button button = new Button()
            {
                Text = "Submit",
                BorderRadius = 5,
                TextColor = Color.White,
                BackgroundColor = Color.Black
            };
            button.Clicked += ButtonSubmit_Clicked;

            // The order of these children sets the top-to-bottom order on screen.
            var ListOptions = new StackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10, 0, 0),
                Children = { TitleLabel, sessioncontentLayout, sessionpresenterLayout, sessionqualityLayout, commentLayout, CheckLayout, button }
            };
            return ListOptions;
        }


        /// <summary>
        /// ContentPickerLayout, PresenterPickerLayout and QualityPickerLayout differ only in which
        /// picker field they assign; each must run exactly once, since a second call would replace
        /// the field and leave Submit reading the new picker.
        /// </summary>
        StackLayout ContentPickerLayout(string Title)
        {
            Label labelSessionContent = new Label() { Text = Title, HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.White, Font = Font.SystemFontOfSize(14) };

            pickerSessionContent = new Picker
            {
                Title = "-- Select --",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35

            };
            foreach (string s in listOptions.Keys)
            {
                pickerSessionContent.Items.Add(s);
            }

            StackLayout SessionContentFeedbackLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10, 0, 0),
                Children = { labelSessionContent, pickerSessionContent }
            };
            return SessionContentFeedbackLayout;
        }
        
        
        StackLayout PresenterPickerLayout(string Title)
        {
            Label labelSessionDelivery = new Label() { Text = Title, HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.White, Font = Font.SystemFontOfSize(14) };

            pickerSessionPresenter = new Picker
            {
                Title = "-- Select --",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35

            };
            foreach (string s in listOptions.Keys)
            {
                pickerSessionPresenter.Items.Add(s);
            }

            var SessionDeliveryLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10, 0, 0),
                Children = { labelSessionDelivery, pickerSessionPresenter }
            };
            return SessionDeliveryLayout;
        }


        StackLayout QualityPickerLayout(string Title)
        {
            Label labelSessionQuality = new Label() {Text = Title, HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.White, Font = Font.SystemFontOfSize(14) };

            pickerSessionQuality = new Picker
            {
                Title = "-- Select --",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35

            };
            foreach (string s in listOptions.Keys)
            {
                pickerSessionQuality.Items.Add(s);
            }

            var SessionQualityLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10, 0, 0),
                Children = { labelSessionQuality, pickerSessionQuality }
            };
            return SessionQualityLayout;
        }

        StackLayout CommentLayout()
        {
            Label commentLabel = new Label()
            {
                Text = "Feedback",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The comment is optional. Its text is sent as entered, with no length or content
            // check.
            InputComments = new Entry() { Placeholder = "Any Suggestion / Feedback" };
            var commentsLayout = new StackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10, 0, 0),
                Children = { commentLabel, InputComments }
            };
            return commentsLayout;
        }

        /// <summary>
        /// First checks that all three pickers have a selection, then builds the item and awaits
        /// the post. Only after the post returns does it save the session locally, show the success
        /// alert and pop to the root. An exception from the device lookup, parsing, posting or
        /// saving lands in the one catch, which shows a generic failure alert.
        /// </summary>
        async void ButtonSubmit_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                bool isValid = true;

                // SelectedIndex stays -1 until the user picks an option, so any unrated question
                // blocks submission.
                if (pickerSessionContent.SelectedIndex == -1 || pickerSessionPresenter.SelectedIndex == -1 || pickerSessionQuality.SelectedIndex == -1)
                {
                    isValid = false;
                }

                if (isValid == true)
                {
                    // Device info comes back as a list whose first entry is the device id and
                    // whose second is a numeric platform id; Int32.Parse throws if that entry is
                    // not an integer, and the catch below then reports that the submit failed.
                    var sqlite = DependencyService.Get<ISQLite>();
                    var fieldvalues = sqlite.GetDeviceInfo();

                    var item = new Feedback();
                    item.SessionId = _objSession.id.ToString();
                    item.DeviceId = fieldvalues[0];
                    item.PlatformId = Int32.Parse(fieldvalues[1]);
                    // Example: picking "4 - Excellent" gives index 0, which CalculateRating turns
                    // into 4.
                    item.SessionRating = CalculateRating(pickerSessionContent.SelectedIndex);
                    item.SpeakerRating = CalculateRating(pickerSessionPresenter.SelectedIndex);
                    item.TextFeedback = InputComments.Text;
                    // Sends the checkbox state as it stands at the moment Submit is pressed.
                    item.ToContact = _isChecked;
                    item.UUID = userId;
                    item.OverallRating = CalculateRating(pickerSessionQuality.SelectedIndex);
                    //Post to Azure
                    // A failed post goes to the catch, and the session stays unrated.
                    await App.AzureProvider.PostFeedback(item, _objSession);
                    // Reached only if the awaited post returned without throwing.
                    Data.SessionDataProvider.SaveFeedbackSessions(_objSession.id.ToString());
                    DisplayAlert("Success", "Thank you for your feedback!", "Ok");
                    // Returns to the root page, leaving the whole navigation stack rather than
                    // only this page.
                    await Navigation.PopToRootAsync();
                }
                else
                {
                    DisplayAlert("Failure", "Select all the required rating options", "Ok");
                }
            }
            catch (Exception)
            {
                DisplayAlert("Failure", "Unable to submit your feedback", "Ok");
            }
        }

        /// <summary>
        /// Turns a picker position into a score by reversing it: 0 gives 4, 1 gives 3, 2 gives 2
        /// and 3 gives 1. Any other index, including -1, gives 3. The submit handler calls this
        /// only after checking that no picker is at -1.
        /// </summary>
        int CalculateRating(int index)
        {
            switch (index)
            {
                case 0:
                    return 4;
                case 1:
                    return 3;
                case 2:
                    return 2;
                case 3:
                    return 1;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Builds a new 18 by 18 image button whose icon matches _isChecked at the time of the
        /// call. The icon is fixed once the button is built, so a change of state needs a new
        /// button.
        /// </summary>
        iiImageButton CreateButton()
        {
            string currentIcon;
            if (_isChecked)
            {
                currentIcon = "btnCheck.png";
            }
            else
            {
                currentIcon = "btnUncheck.png";
            }

            var button = new iiImageButton
            {
                HorizontalOptions = LayoutOptions.Center,
                IconFileName = currentIcon,
                HeightRequest = 18,
                WidthRequest = 18
            };

            // Removing before adding keeps at most one HandleClicked subscription on this button.
            button.Clicked -= HandleClicked;
            button.Clicked += HandleClicked;
            return button;

        }

        /// <summary>
        /// Toggles consent by clearing the old button, flipping _isChecked, and adding a fresh
        /// button from CreateButton with the icon for the new value. Example: starting from true,
        /// one tap leaves _isChecked false and shows btnUncheck.png.
        /// </summary>
        void HandleClicked(object sender, EventArgs arg)
        {
            // The clear must come first; otherwise buttonLayout would hold both the old and the
            // new button.
            buttonLayout.Children.Clear();
            if (_isChecked)
            {
                _isChecked = false;
            }
            else
            {
                _isChecked = true;
            }
            buttonLayout.Children.Add(CreateButton());
        }
    }
}
