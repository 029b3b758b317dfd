// Stand-in for the Android API (Mono.Android), which cannot run here: only the members the app
// calls, backed by the Phone in this folder.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Telephony;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal void Create(Bundle bundle)
        {
            OnCreate(bundle);
        }

        protected virtual void OnCreate(Bundle bundle)
        {
        }

        public void StartActivity(Type type)
        {
            Phone.Current.StartActivity(type);
        }

        public object GetSystemService(string name)
        {
            // Any name but the telephony one gives null, where Android returns that system
            // service.
            return name == TelephonyService ? new TelephonyManager() : null;
        }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string TelephonyService = "phone";

        /// <summary>
        /// Kept only in memory for the process's run, whereas Android stores shared preferences in
        /// a file.
        /// </summary>
        static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();

        /// <summary>
        /// One set of preferences a name for the app's whole run, whichever context asks.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (preferences)
            {
                if (!preferences.ContainsKey(name))
                    preferences[name] = new SharedPreferences();
                return preferences[name];
            }
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }

    /// <summary>
    /// Its own editor: a change is kept at once, and Commit has nothing left to write.
    /// </summary>
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string GetString(string key, string defValue)
        {
            lock (values)
                return values.TryGetValue(key, out string value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return this;
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            // Seen by GetString at once, whereas Android applies an editor's changes only on
            // Commit or Apply.
            lock (values)
                values[key] = value;
            return this;
        }

        public bool Commit()
        {
            return true;
        }
    }

    public class Intent
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Telephony
{
    public class TelephonyManager
    {
        /// <summary>
        /// The id an emulator reports.
        /// </summary>
        public string DeviceId
        {
            // A fixed value, where Android reads the device's own.
            get { return "000000000000000"; }
        }
    }
}
