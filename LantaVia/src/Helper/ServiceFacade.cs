using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace LantaVia.Helper
{
    public static class ServiceFacade
    {
        /// <summary>
        /// Downloads the JSON at url and reads it as T. Callers block on the result from the main
        /// thread, so nothing here resumes on it.
        /// </summary>
        public static async Task<T> GetDataAsync<T>(string url)
        {
            using (var httpClient = new HttpClient())
            {
                string json = await httpClient.GetStringAsync(url).ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
}
