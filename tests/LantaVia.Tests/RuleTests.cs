/*
 * Checks the refusals, and the state that outlives a restart, with the same helpers as the job
 * tests. Restart quits the app and starts it again on the same personal folder, while the services
 * keep running. Table reads a table as JSON text, where "[]" means no row was posted.
 */
using System.Threading.Tasks;
using Xunit;

namespace LantaVia.Tests
{
    /// <summary>
    /// The rules and error paths the jobs rest on.
    /// </summary>
    public class RuleTests : AppTests
    {
        [Fact]
        public void LoginRefusesAnEmptyFieldAndAnotherEmail()
        {
            var app = Start();
            OpenSession(app, "Cloud Storage");
            app.Tap("Feedback");

            app.Type("Registration ID", "2001");
            app.Tap("Login using Registration ID");
            // Only the registration was typed, so the empty email is refused and the login form
            // stays.
            AssertInOrder(app.Screen, "alert: Alert: Enter Registration ID/ Email ID [close]", "== login ==");

            // The server's lookup checks only the registration number, which matches here.
            // Refusing the other email is therefore the app's own comparison, and no Registration
            // row is posted.
            Login(app, "2001", "someone.else@example.com");
            AssertInOrder(app.Screen, "alert: Alert: Invalid Registration [close]", "== login ==");
            Assert.Equal("[]", Table("Registration"));
        }

        [Fact]
        public void FeedbackNeedsAllThreeRatings()
        {
            var app = Start();
            LogInForFeedback(app, "Cloud Storage");

            app.Run("pick 1 1");
            app.Run("pick 3 1");
            // Row 2 is left unpicked, so the form stays open and no Feedback row is posted.
            app.Tap("Submit");

            AssertInOrder(app.Screen, "alert: Failure: Select all the required rating options [Ok]", "* Quality of Session Content");
            Assert.Equal("[]", Table("Feedback"));
        }

        /// <summary>
        /// After a restart the login and the rated session are still known: the rated session is
        /// refused, another goes straight to the feedback form.
        /// </summary>
        [Fact]
        public void FeedbackIsGivenOnceASessionAndTheLoginIsKept()
        {
            var app = Start();
            LogInForFeedback(app, "Cloud Storage");
            app.Run("pick 1 1");
            app.Run("pick 2 1");
            app.Run("pick 3 1");
            app.Tap("Submit");

            // The restarted app reads the same personal folder, and the services with their
            // Feedback table keep running.
            var restarted = Restart(app);
            OpenSession(restarted, "Cloud Storage");
            restarted.Tap("Feedback");
            AssertInOrder(restarted.Screen, "alert: Failure: You have already submitted feedback for this session. [Ok]", "Cloud Storage Deep Dive");
            // One back returns to the By Time list, where another session is tapped.
            restarted.Run("back");
            restarted.Tap("Ops Panel");
            restarted.Tap("Feedback");
            AssertInOrder(restarted.Screen, "* Quality of Session Content", "Submit");
        }

        /// <summary>
        /// A session that has left the catalogue by the restart is no longer listed.
        /// </summary>
        [Fact]
        public async Task TheAgendaIsKeptAcrossARestart()
        {
            var app = Start();
            OpenSession(app, "Testing Mobile Apps");
            app.Tap("btnUnlike.png");
            app.Run("back");
            app.Tap("Ops Panel");
            app.Tap("btnUnlike.png");

            // The catalogue must change before the restart, because the new app is started on the
            // new server's address.
            await ServeCatalogueWithout("Ops Panel");
            var restarted = Restart(app);
            restarted.Tap("My Agenda");

            AssertInOrder(restarted.Screen, "Wednesday 05-11-2014", "Testing Mobile Apps");
            Assert.DoesNotContain("Ops Panel", restarted.Screen);
            restarted.Tap("Testing Mobile Apps");
            // The like is kept for the session that is still in the catalogue.
            Assert.Contains("btnLiked.png", restarted.Screen);
        }


        [Fact]
        public void ASpeakerWithOneSessionOpensItsDetail()
        {
            var app = Start();
            app.Tap("By Speaker");
            app.Tap("Bo Lindqvist");

            // With a single session, tab 2 shows that session's detail, Feedback control included,
            // not a list as for Ana Costa.
            app.Run("tab 2");

            AssertInOrder(app.Screen, "tab 2: sessions (shown)", "[1] Feedback", "Testing Mobile Apps on Real Devices", "Room 2");
        }

        /// <summary>
        /// The services go down after the start: feedback, tweets and news say so.
        /// </summary>
        [Fact]
        public async Task WithoutNetworkFeedbackTweetsAndNewsGiveAnAlert()
        {
            var app = Start();
            OpenSession(app, "Cloud Storage");
            // The services stop after the session page is open, so only the later calls find no
            // service.
            await Services.StopAsync();

            app.Tap("Feedback");
            AssertInOrder(app.Screen, "alert: Failure: No internet connection [Ok]", "Cloud Storage Deep Dive");

            app.Run("back");
            // Two backs lead from the session page to the home page.
            app.Run("back");
            app.Tap("imgInactiveTwitter.png");
            Assert.Contains("alert: Error: Unable to load twitter. [OK]", app.Screen);
            // The loading mark must be gone once the alert shows.
            Assert.DoesNotContain("(loading)", app.Screen);
            app.Tap("imgInactiveNews.png");
            Assert.Contains("alert: Error: Unable to load news. [OK]", app.Screen);
            Assert.DoesNotContain("(loading)", app.Screen);
        }
    }
}
