/*
 * Drives the app through RunningApp one job at a time and checks the screen text with
 * AssertInOrder. AssertInOrder only requires the given pieces to appear in that order, so other
 * lines may come between them. Each test gets a new personal folder and freshly started services
 * on the tests' data, so no like, login or feedback carries over. Tap and Type pick the first
 * numbered screen line holding the text, so a label must single out the intended control.
 */
using Xunit;

namespace LantaVia.Tests
{
    /// <summary>
    /// One test a job of the app, each from the launcher, as a user runs it.
    /// </summary>
    public class JobTests : AppTests
    {
        [Fact]
        public void J01_StartShowsTheHomePage()
        {
            var app = Start();

            // The start screen is the home page: the title, then the four tab images, all in their
            // inactive form.
            AssertInOrder(app.Screen, "== VelleLio India 2014 ==", "imgInactiveSession.png", "imgInactiveTwitter.png", "imgInactiveResource.png", "imgInactiveNews.png");
        }

        [Fact]
        public void J02_SessionsButtonListsTheFiveFilters()
        {
            var app = Start();
            // Switching to Resources first shows that the Sessions image brings the filters back
            // and takes the resource images away.
            app.Tap("imgInactiveResource.png");

            app.Tap("imgInactiveSession.png");

            AssertInOrder(app.Screen, "All by Day", "My Agenda", "By Speaker", "By Time", "By Track");
            Assert.DoesNotContain("resOverview.png", app.Screen);
        }

        [Fact]
        public void J03_AllByDayShowsEachDaysSessionsByStart()
        {
            var app = Start();

            // No Sessions tap is needed, since the start screen already shows the filters. The tab
            // labels keep the catalogue's spelling, and each tab holds only its own day's sessions
            // under their start times.
            app.Tap("All by Day");
            AssertInOrder(app.Screen, "tab 1: Wednesday (shown) | tab 2: Thrusday", "05-11-2014 09:00", "Morning Keynote", "05-11-2014 11:00", "Cloud Storage", "Testing Mobile Apps");
            Assert.DoesNotContain("Ops Panel", app.Screen);
            app.Run("tab 2");
            AssertInOrder(app.Screen, "tab 2: Thrusday (shown)", "06-11-2014 10:00", "Ops Panel");
            Assert.DoesNotContain("Morning Keynote", app.Screen);

            app.Run("tab 1");
            // A session with a speaker opens a two-tab page: tab 1 has the detail, tab 2 the
            // speaker's bio.
            app.Tap("Testing Mobile Apps");
            AssertInOrder(app.Screen, "tab 1: sessions (shown)", "Testing Mobile Apps on Real Devices");
            app.Run("tab 2");
            AssertInOrder(app.Screen, "bio", "Bo Lindqvist", "QA Lead, Example Apps", "Bo tests apps for a living.");
        }

        [Fact]
        public void J04_ByTimeGroupsAllSessionsByStart()
        {
            var app = Start();

            app.Tap("By Time");
            AssertInOrder(app.Screen, "== Sessions By Time ==", "-- (iconInnerCalender) | 05-11-2014 09:00", "Morning Keynote",
                "05-11-2014 11:00", "Cloud Storage", "Testing Mobile Apps", "06-11-2014 10:00", "Ops Panel");

            app.Tap("Ops Panel");
            Assert.Contains("Ops Panel: Running Services", app.Screen);
            app.Run("back");
            // Coffee Break has no speaker, so its page has no second tab.
            app.Tap("Coffee Break");
            AssertInOrder(app.Screen, "tab 1: sessions (shown)", "Coffee Break", "Foyer");
            Assert.DoesNotContain("tab 2", app.Screen);
        }

        [Fact]
        public void J05_ByTrackGroupsSessionsByTrack()
        {
            var app = Start();

            app.Tap("By Track");
            // Each group opens with a track header, and that track's sessions follow it.
            AssertInOrder(app.Screen, "== Sessions By Track ==", "-- (iconTrack) | Cloud --", "Cloud Storage", "Ops Panel",
                "-- (iconTrack) | Keynote --", "Morning Keynote", "-- (iconTrack) | Mobile --", "Testing Mobile Apps");

            app.Tap("Morning Keynote");
            Assert.Contains("Morning Keynote: The Year Ahead", app.Screen);
        }

        /// <summary>
        /// The catalogue also holds a session with an empty speaker list.
        /// </summary>
        [Fact]
        public void J06_BySpeakerListsEachSpeakerOnceAndOpensTheirSessions()
        {
            var app = Start();

            app.Tap("By Speaker");
            // The Regex count covers the whole screen, so Ana Costa, who speaks at two sessions,
            // must appear exactly once.
            AssertInOrder(app.Screen, "== speakers ==", "(ana.png) | Ana Costa | VP Engineering, Sample Corp", "Bo Lindqvist");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(app.Screen, "Ana Costa"));

            app.Tap("Ana Costa");
            AssertInOrder(app.Screen, "tab 1: page (shown)", "Ana Costa", "Ana runs the platform group.");
            // A speaker with two sessions gets a list in tab 2, and tapping one opens that
            // session's page.
            app.Run("tab 2");
            AssertInOrder(app.Screen, "Morning Keynote", "Cloud Storage");
            app.Tap("Cloud Storage");
            AssertInOrder(app.Screen, "== sessions ==", "Cloud Storage Deep Dive");
        }

        [Fact]
        public void J07_SessionDetailShowsTitleTimeLocationAndAbstract()
        {
            var app = Start();

            OpenSession(app, "Cloud Storage");

            // On a new personal folder the session is not liked yet, so the like button shows
            // btnUnlike.png.
            AssertInOrder(app.Screen, "[1] Feedback", "sessions", "btnUnlike.png", "Cloud Storage Deep Dive",
                "Wednesday, 05 November 2014, 11:00", "Room 4", "Blobs, tables and queues in depth.");
        }

        [Fact]
        public void J08_LikedSessionsMakeMyAgenda()
        {
            var app = Start();
            // Likes sessions on two different days. Each back climbs one screen: from the session
            // to By Time, then to home.
            OpenSession(app, "Ops Panel");
            app.Tap("btnUnlike.png");
            Assert.Contains("btnLiked.png", app.Screen);
            app.Run("back");
            app.Tap("Morning Keynote");
            app.Tap("btnUnlike.png");
            app.Run("back");
            app.Run("back");

            app.Tap("My Agenda");
            // Liked sessions are grouped under day headings, with the earlier day first.
            AssertInOrder(app.Screen, "== My Agenda ==", "Wednesday 05-11-2014", "Morning Keynote", "Thursday 06-11-2014", "Ops Panel");

            app.Run("back");
            OpenSession(app, "Morning Keynote");
            // Tapping btnLiked.png unlikes the session. It then leaves the agenda while the other
            // liked session stays.
            app.Tap("btnLiked.png");
            Assert.Contains("btnUnlike.png", app.Screen);
            app.Run("back");
            app.Run("back");
            app.Tap("My Agenda");
            Assert.DoesNotContain("Morning Keynote", app.Screen);
            Assert.Contains("Ops Panel", app.Screen);
        }

        [Fact]
        public void J09_FeedbackAsksANewUserToLogIn()
        {
            var app = Start();
            OpenSession(app, "Cloud Storage");

            app.Tap("Feedback");

            AssertInOrder(app.Screen, "== login ==", "Registration ID:", "Email:", "Login using Registration ID");
        }

        [Fact]
        public void J10_LoginRegistersTheDeviceAndOpensFeedback()
        {
            var app = Start();
            OpenSession(app, "Cloud Storage");
            app.Tap("Feedback");

            Login(app, "2001", "attendee@example.com");

            AssertInOrder(app.Screen, "Feedback", "* Quality of Session Content", "* Quality of Session Delivery", "* Overall Session Quality", "Submit");
            // The table returns the posted row as JSON text, so this match depends on the property
            // names and order the app serializes.
            Assert.Contains("\"uuid\":2001,\"platformid\":2,\"deviceid\":\"000000000000000\"", Table("Registration"));
        }

        [Fact]
        public void J11_FeedbackIsSentAndTheHomePageShown()
        {
            var app = Start();
            LogInForFeedback(app, "Cloud Storage");

            app.Run("pick 1 1");
            app.Run("pick 2 2");
            app.Run("pick 3 4");
            app.Type("Any Suggestion", "More demos please");
            // Tapping the contact box turns btnCheck.png into btnUncheck.png, and the stored row
            // then carries ToContact false.
            app.Tap("btnCheck.png");
            Assert.Contains("btnUncheck.png", app.Screen);
            app.Tap("Submit");

            AssertInOrder(app.Screen, "alert: Success: Thank you for your feedback! [Ok]", "== VelleLio India 2014 ==");
            // The row is matched as text, so the three rating fields must keep their names, their
            // order and the numbers the app derives from the picks.
            Assert.Contains("\"SessionId\":\"2\",\"DeviceId\":\"000000000000000\",\"PlatformId\":2,\"SessionRating\":4,\"SpeakerRating\":3,\"OverallRating\":1,"
                + "\"TextFeedback\":\"More demos please\",\"ToContact\":false,\"UUID\":2001", Table("Feedback"));
        }

        [Fact]
        public void J12_TweetsListTheHashtagNewestFirst()
        {
            var app = Start();

            app.Tap("imgInactiveTwitter.png");

            // Each row reads screen name, text and date. The test server keeps only tweets whose
            // text holds the query, ignoring case, and sorts them newest first. That is why the
            // off-topic tweet never reaches the app.
            AssertInOrder(app.Screen, "ObteBex | Day two begins #ObteBex | 06-11-2014", "early_bird | Day one was great #ObteBex | 05-11-2014");
            Assert.DoesNotContain("Off topic", app.Screen);
        }

        [Fact]
        public void J13_NewsNewestFirstAndItsDetail()
        {
            var app = Start();

            app.Tap("imgInactiveNews.png");
            AssertInOrder(app.Screen, "Day two starts at ten", "Lunch served on level 1", "Badges ready");

            app.Tap("Lunch served");
            // Lunch served is only part of the label, and Tap takes the first control line that
            // holds it.
            AssertInOrder(app.Screen, "== news ==", "Lunch served on level 1", "05/11/2014 08:00:00 AM", "Lunch is served on level 1 from noon.");
        }

        [Fact]
        public void J14_ResourcesOpenTheirPagesAndTheVenue()
        {
            var app = Start();
            app.Tap("imgInactiveResource.png");

            app.Tap("resOverview.png");
            AssertInOrder(app.Screen, "== overview ==", "Learn. Connect. Explore.");
            app.Run("back");
            app.Tap("resWebsite.png");
            Assert.Contains("web: https://www.conference-event.example/", app.Screen);
            app.Run("back");
            app.Tap("resNavigate.png");
            // Navigate leaves the resources screen in place, so Map is tapped with no back in
            // between.
            Assert.Contains("opens: geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India", app.Screen);
            app.Tap("resMap.png");
            Assert.Contains("opens: geo:0,0?q=Lalit+Ashok+Bangalore+Karnataka+India", app.Screen);
            app.Tap("resFacebook.png");
            Assert.Contains("web: https://www.facebook.com/example.page", app.Screen);
            app.Run("back");
            app.Tap("resAbout.png");
            AssertInOrder(app.Screen, "== about ==", "Push Notifications");
        }

        [Fact]
        public void J15_PushOpensTheNewsList()
        {
            var app = Start();

            app.Run("push Keynote starts soon");

            // A push opens the News page with the same items as the news tab, but here Day two
            // starts at ten comes last.
            AssertInOrder(app.Screen, "== News ==", "Lunch served on level 1", "Badges ready", "Day two starts at ten");
        }
    }
}
