using System.Collections.Generic;
using Xamarin.Forms;
using LantaVia.Data;
using LantaVia.Models;

namespace LantaVia
{
    /// <summary>
    /// The app's shared state: the session catalogue, the local database and the back end.
    /// </summary>
    public static class App
    {
        static VellelioData database;

        public static List<Session> AllSessions { get; private set; }

        public static AzureDataProvider AzureProvider { get; private set; }

        /// <summary>
        /// Opened on first use, once the platform has registered its ISQLite.
        /// </summary>
        public static VellelioData Database
        {
            get { return database ?? (database = new VellelioData()); }
        }

        public static void SetAzureDataProvider(AzureDataProvider provider)
        {
            AzureProvider = provider;
        }

        /// <summary>
        /// Loads the catalogue and registers the home page as the ICommonCommand that pushes the
        /// news list.
        /// </summary>
        public static Page GetMainPage()
        {
            AllSessions = SessionDataProvider.GetSessions();
            var homePage = new HomePage();
            DependencyService.RegisterSingleton<ICommonCommand>(homePage);
            return new NavigationPage(homePage);
        }
    }
}
