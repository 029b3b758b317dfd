// Stand-in for the outside services the app calls, which cannot be reached here: the session
// catalogue, the mobile service's tables, the registration service, Twitter's search and the
// connectivity probe, served on 127.0.0.1 from the files of a data folder.
// Usage: Server PORT [DATA FOLDER]; the app finds it through LANTAVIA_SERVER=http://127.0.0.1:PORT/
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace LantaVia.Server
{
    public static class StubServer
    {
        static void Main(string[] args)
        {
            var app = Start(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data"), int.Parse(args[0])).Result;
            Console.WriteLine("Serving on " + app.Urls.First());
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts serving the folder's data; port 0 takes a free port, which app.Urls then holds.
        /// </summary>
        public static async Task<WebApplication> Start(string dataFolder, int port)
        {
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            var app = builder.Build();
            app.Urls.Add("http://127.0.0.1:" + port);

            // Rows inserted here live only in this process, unlike the mobile service, which
            // stores them. Each Start reads the table files afresh.
            var tables = new Dictionary<string, List<JsonNode>>();
            var tokens = new HashSet<string>();
            JsonNode Read(string file) => JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, file)));
            List<JsonNode> Table(string name)
            {
                if (!tables.ContainsKey(name))
                    tables[name] = File.Exists(Path.Combine(dataFolder, name + ".json")) ? Read(name + ".json").AsArray().ToList() : new List<JsonNode>();
                return tables[name];
            }

            app.MapGet("/", () => "LantaVia services");
            app.MapGet("/sessiondetails.txt", () => Results.Text(File.ReadAllText(Path.Combine(dataFolder, "sessiondetails.txt")), "application/json"));

            app.MapGet("/tables/{name}", (string name) =>
            {
                lock (tables)
                    return Results.Text(new JsonArray(Table(name).Select(row => row.DeepClone()).ToArray()).ToJsonString(), "application/json");
            });
            app.MapPost("/tables/{name}", async (string name, HttpRequest request) =>
            {
                var row = JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                // Any id sent with the row is overwritten here, while the mobile service keeps an
                // id the client gives.
                row["id"] = Guid.NewGuid().ToString();
                lock (tables)
                    Table(name).Add(row);
                return Results.Text(row.ToJsonString(), "application/json");
            });

            // A User: Status true with the registration whose number is asked for, else false.
            app.MapGet("/api/userauthentication", (string RegistrationNumber) =>
            {
                var details = Read("registrations.json").AsArray()
                    .FirstOrDefault(registration => registration["RegistrationNumber"].ToString() == RegistrationNumber);
                var user = new JsonObject
                {
                    ["Id"] = details == null ? 0 : details["RegistrationNumber"].GetValue<int>(),
                    ["Status"] = details != null,
                    ["RegistrationDetails"] = details?.DeepClone()
                };
                return Results.Text(user.ToJsonString(), "application/json");
            });

            app.MapPost("/oauth2/token", (HttpRequest request) =>
            {
                if (!request.Headers.Authorization.ToString().StartsWith("Basic ") || request.Form["grant_type"] != "client_credentials")
                    return Results.StatusCode(403);
                string token = Guid.NewGuid().ToString("N");
                lock (tokens)
                    tokens.Add(token);
                return Results.Text(new JsonObject { ["token_type"] = "bearer", ["access_token"] = token }.ToJsonString(), "application/json");
            });

            // The tweets whose text holds q, newest first, at most count.
            app.MapGet("/1.1/search/tweets.json", (HttpRequest request, string q, int count) =>
            {
                lock (tokens)
                    if (!tokens.Contains(request.Headers.Authorization.ToString().Replace("Bearer ", "")))
                        return Results.StatusCode(401);
                var statuses = Read("tweets.json").AsArray()
                    .Where(tweet => tweet["text"].ToString().Contains(q, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(tweet => DateTime.ParseExact(tweet["created_at"].ToString(), "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture))
                    .Take(count)
                    .Select(tweet => tweet.DeepClone());
                return Results.Text(new JsonObject { ["statuses"] = new JsonArray(statuses.ToArray()) }.ToJsonString(), "application/json");
            });

            await app.StartAsync();
            return app;
        }
    }
}
