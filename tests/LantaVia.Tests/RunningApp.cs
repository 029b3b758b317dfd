using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LantaVia.Server;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace LantaVia.Tests
{
    /// <summary>
    /// The app started from its launcher on the device stand-in, in a process of its own, as a user
    /// starts it: commands go to its input and each screen comes back.
    /// </summary>
    public sealed class RunningApp : IDisposable
    {
        readonly Process process;

        public RunningApp(string server, string home)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "LantaVia.Droid.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.Environment["LANTAVIA_SERVER"] = server;
            start.Environment["HOME"] = home;
            process = Process.Start(start);
            Screen = Read();
        }

        public string Screen { get; private set; }

        public string Run(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = Read();
        }

        /// <summary>
        /// Taps the control on the line of the screen that holds the text.
        /// </summary>
        public string Tap(string text)
        {
            return Run("tap " + Number(text));
        }

        public string Type(string placeholder, string value)
        {
            return Run("type " + Number(placeholder) + " " + value);
        }

        public int Number(string text)
        {
            var line = Screen.Split('\n').FirstOrDefault(l => l.Contains(text) && Regex.IsMatch(l, @"^\s*\[\d+\]"));
            Assert.True(line != null, "no control shows \"" + text + "\" on:\n" + Screen);
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        /// <summary>
        /// Reads up to the prompt that follows each screen.
        /// </summary>
        string Read()
        {
            var text = new StringBuilder();
            var reading = Task.Run(() =>
            {
                while (!text.ToString().EndsWith("\n> "))
                {
                    int c = process.StandardOutput.Read();
                    if (c < 0)
                        return;
                    text.Append((char)c);
                }
                text.Length -= 2;
            });
            Assert.True(reading.Wait(TimeSpan.FromSeconds(60)), "the app did not answer; it showed:\n" + text);
            return text.ToString();
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(10000))
                    process.Kill();
            }
            process.Dispose();
        }
    }

    /// <summary>
    /// Each test gets the services stand-in on a free port with the tests' own data, and a fresh
    /// personal folder.
    /// </summary>
    public abstract class AppTests : IAsyncLifetime, IDisposable
    {
        readonly List<RunningApp> apps = new List<RunningApp>();
        readonly string home = Directory.CreateTempSubdirectory("lantavia").FullName;
        protected WebApplication Services;

        protected string Address
        {
            get { return Services.Urls.First() + "/"; }
        }

        public async Task InitializeAsync()
        {
            Services = await StubServer.Start(Path.Combine(AppContext.BaseDirectory, "data"), 0);
        }

        public async Task DisposeAsync()
        {
            await Services.DisposeAsync();
        }

        protected RunningApp Start()
        {
            apps.Add(new RunningApp(Address, home));
            return apps.Last();
        }

        /// <summary>
        /// Quits the app and starts it again on the same personal folder.
        /// </summary>
        protected RunningApp Restart(RunningApp app)
        {
            app.Dispose();
            apps.Remove(app);
            return Start();
        }

        /// <summary>
        /// Serves the tests' data again, on a new address, with the session gone from the catalogue.
        /// </summary>
        protected async Task ServeCatalogueWithout(string shortTitle)
        {
            string data = Directory.CreateDirectory(Path.Combine(home, "services")).FullName;
            var catalogue = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "sessiondetails.txt"))).AsArray();
            catalogue.Remove(catalogue.First(session => (string)session["shortTitle"] == shortTitle));
            File.WriteAllText(Path.Combine(data, "sessiondetails.txt"), catalogue.ToJsonString());
            await Services.DisposeAsync();
            Services = await StubServer.Start(data, 0);
        }

        protected string Table(string name)
        {
            return new HttpClient().GetStringAsync(Address + "tables/" + name).Result;
        }

        /// <summary>
        /// Home, By Time, then the session with that short title.
        /// </summary>
        protected static void OpenSession(RunningApp app, string shortTitle)
        {
            app.Tap("By Time");
            app.Tap(shortTitle);
        }

        /// <summary>
        /// Opens the session's feedback as a new user and logs in with the data's registration.
        /// </summary>
        protected static void LogInForFeedback(RunningApp app, string shortTitle)
        {
            OpenSession(app, shortTitle);
            app.Tap("Feedback");
            Login(app, "2001", "attendee@example.com");
        }

        protected static void Login(RunningApp app, string registration, string email)
        {
            app.Type("Registration ID", registration);
            app.Type("Email", email);
            app.Tap("Login using Registration ID");
        }

        protected static void AssertInOrder(string screen, params string[] texts)
        {
            int at = 0;
            foreach (string text in texts)
            {
                int found = screen.IndexOf(text, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + text + "\" does not follow in order on:\n" + screen);
                at = found + text.Length;
            }
        }

        public void Dispose()
        {
            foreach (var app in apps)
                app.Dispose();
            Directory.Delete(home, true);
        }
    }
}
