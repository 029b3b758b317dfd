// Stand-in for LinqToTwitter, which is not served: app-only authorization and the search query
// the app runs, over Twitter's HTTP API. LANTAVIA_SERVER, when set, is the address it calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace LinqToTwitter
{
    /// <summary>
    /// Authorizes with AuthorizeAsync, which posts the key and secret to oauth2/token and keeps the
    /// returned bearer token. TwitterContext.Search then hands out a new SearchQuery that shares
    /// that authorizer. Where walks the predicate, splitting on &amp;&amp; and setting each
    /// compared property of its Search from the compiled right side. ToListAsync sends the query
    /// with the stored token and fills Statuses from the JSON, so AuthorizeAsync must finish before
    /// ToListAsync.
    /// </summary>
    public class InMemoryCredentialStore
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }

    public class ApplicationOnlyAuthorizer
    {
        internal static readonly HttpClient Http = new HttpClient
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("LANTAVIA_SERVER") ?? "https://api.twitter.com/")
        };

        public InMemoryCredentialStore CredentialStore { get; set; }

        internal string BearerToken { get; private set; }

        /// <summary>
        /// Trades the consumer key and secret for an app-only bearer token.
        /// </summary>
        public async Task AuthorizeAsync()
        {
            string credentials = Uri.EscapeDataString(CredentialStore.ConsumerKey) + ":" + Uri.EscapeDataString(CredentialStore.ConsumerSecret);
            var request = new HttpRequestMessage(HttpMethod.Post, "oauth2/token")
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "client_credentials" } })
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
            var response = await Http.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            BearerToken = (string)JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false))["access_token"];
        }
    }

    public class TwitterContext
    {
        readonly ApplicationOnlyAuthorizer authorizer;

        public TwitterContext(ApplicationOnlyAuthorizer authorizer)
        {
            this.authorizer = authorizer;
        }

        public SearchQuery Search
        {
            get { return new SearchQuery(authorizer); }
        }
    }

    public enum SearchType
    {
        Search
    }

    public class Search
    {
        public SearchType Type { get; set; }
        public string Query { get; set; }
        public int Count { get; set; }
        public bool IncludeEntities { get; set; }
        public List<Status> Statuses { get; set; }
    }

    public class Status
    {
        public string Text { get; set; }
        public DateTime CreatedAt { get; set; }
        public User User { get; set; }
    }

    public class User
    {
        public string ScreenNameResponse { get; set; }
    }

    /// <summary>
    /// The query over Search: each "member == value" of the where clause sets that member of the
    /// request, and ToListAsync sends it.
    /// </summary>
    public class SearchQuery
    {
        readonly ApplicationOnlyAuthorizer authorizer;
        readonly Search request = new Search();

        internal SearchQuery(ApplicationOnlyAuthorizer authorizer)
        {
            this.authorizer = authorizer;
        }

        public SearchQuery Where(Expression<Func<Search, bool>> predicate)
        {
            Read(predicate.Body);
            return this;
        }

        void Read(Expression condition)
        {
            var binary = (BinaryExpression)condition;
            if (binary.NodeType == ExpressionType.AndAlso)
            {
                Read(binary.Left);
                Read(binary.Right);
                return;
            }
            var left = binary.Left is UnaryExpression convert ? convert.Operand : binary.Left;
            var property = (PropertyInfo)((MemberExpression)left).Member;
            object value = Expression.Lambda(binary.Right).Compile().DynamicInvoke();
            property.SetValue(request, property.PropertyType.IsEnum ? Enum.ToObject(property.PropertyType, value) : value);
        }

        public async Task<List<Search>> ToListAsync()
        {
            string url = string.Format("1.1/search/tweets.json?q={0}&count={1}&include_entities={2}",
                Uri.EscapeDataString(request.Query), request.Count, request.IncludeEntities ? "true" : "false");
            var message = new HttpRequestMessage(HttpMethod.Get, url);
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authorizer.BearerToken);
            var response = await ApplicationOnlyAuthorizer.Http.SendAsync(message).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var json = JObject.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            request.Statuses = json["statuses"].Select(s => new Status
            {
                Text = (string)s["text"],
                CreatedAt = DateTime.ParseExact((string)s["created_at"], "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                User = new User { ScreenNameResponse = (string)s["user"]["screen_name"] }
            }).ToList();
            return new List<Search> { request };
        }
    }
}
