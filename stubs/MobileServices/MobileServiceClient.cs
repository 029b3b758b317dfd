// Stand-in for the Azure Mobile Services client (Microsoft.WindowsAzure.MobileServices), which is
// not served: only the members the app calls, over the service's HTTP table API.
// GET {url}tables/{type} lists a table, POST inserts a row; the key goes in X-ZUMO-APPLICATION.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Microsoft.WindowsAzure.MobileServices
{
    public static class MobileServices
    {
        public static class CurrentPlatform
        {
            /// <summary>
            /// Nothing to set up off the phone.
            /// </summary>
            public static void Init()
            {
            }
        }
    }

    public interface IMobileServiceClient
    {
        IMobileServiceTable<T> GetTable<T>();
    }

    public interface IMobileServiceTable<T>
    {
        Task<List<T>> ToListAsync();

        Task InsertAsync(T item);
    }

    public class MobileServiceClient : IMobileServiceClient
    {
        readonly HttpClient http;

        public MobileServiceClient(string applicationUrl, string applicationKey)
        {
            http = new HttpClient { BaseAddress = new Uri(applicationUrl) };
            http.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", applicationKey);
        }

        public IMobileServiceTable<T> GetTable<T>()
        {
            return new MobileServiceTable<T>(http);
        }
    }

    /// <summary>
    /// The app blocks on these tasks from its main thread, so none of them resumes on it.
    /// </summary>
    class MobileServiceTable<T> : IMobileServiceTable<T>
    {
        readonly HttpClient http;
        readonly string path = "tables/" + typeof(T).Name;

        public MobileServiceTable(HttpClient http)
        {
            this.http = http;
        }

        public async Task<List<T>> ToListAsync()
        {
            string json = await http.GetStringAsync(path).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// Posts the row and copies the stored row, with the id the service gave it, back into it.
        /// </summary>
        public async Task InsertAsync(T item)
        {
            var content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
            var response = await http.PostAsync(path, content).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            JsonConvert.PopulateObject(await response.Content.ReadAsStringAsync().ConfigureAwait(false), item);
        }
    }
}
