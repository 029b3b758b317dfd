/*
 * Holds the app's outside addresses and a connectivity check. Setting one environment variable
 * sends every address to a single server.
 */
using System;
using System.Net.Http;

namespace LantaVia.Helper
{
    public static class Common
    {
        // LANTAVIA_SERVER, when set, stands for every outside address below.
        static string Server = Environment.GetEnvironmentVariable("LANTAVIA_SERVER");
        internal static string ApiUrl = (Server ?? "https://data.conference-app.example/") + "sessiondetails.txt";
        public static string AzureAPI = Server ?? "https://conference-mobile.example/";
        internal static string RegistrationUrl = (Server ?? "https://registration.example/") + "api/userauthentication?RegistrationNumber={0}";
        internal static string NetworkProbeUrl = Server ?? "http://google.com";
        public static string AzureKey = "YOUR_AZURE_MOBILE_SERVICE_KEY";

        public static bool isConnectedToNetwork()
        {
            try
            {
                var httpClient = new HttpClient();
                // This is a blocking GET of the probe address. Any failure, including the
                // AggregateException thrown by Wait, returns false.
                httpClient.GetStringAsync(NetworkProbeUrl).Wait();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
