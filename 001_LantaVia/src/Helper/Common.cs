using System;
using System.Net.Http;

namespace LantaVia.Helper
{
    public static class Common
    {
        internal static string ApiUrl = "https://data.conference-app.example/sessiondetails.txt";
        public static string AzureAPI = "https://conference-mobile.example/";
        public static string AzureKey = "YOUR_AZURE_MOBILE_SERVICE_KEY";

        /// <summary>
        /// Treats any successful download of that page as connected and any exception as offline;
        /// the call blocks until the request ends.
        /// </summary>
        public static bool isConnectedToNetwork()
        {
            try
            {
                var httpClient = new HttpClient();
                string response = httpClient.GetStringAsync("http://google.com").Result.ToString();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
