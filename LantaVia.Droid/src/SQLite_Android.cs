using System;
using System.IO;
using Android.Content;
using SQLite;
using Xamarin.Forms;

[assembly: Dependency(typeof(LantaVia.Droid.SQLite_Android))]

namespace LantaVia.Droid
{
    /// <summary>
    /// The app's database file in its personal folder, and the device values MainActivity saved.
    /// </summary>
    public class SQLite_Android : ISQLite
    {
        public SQLiteConnection GetConnection()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VellelioSQLite.db3");
            return new SQLiteConnection(path);
        }

        /// <summary>
        /// [0] the device id, [1] the platform id.
        /// </summary>
        public string[] GetDeviceInfo()
        {
            var preferences = Android.App.Application.Context.GetSharedPreferences("VelleLioApp", FileCreationMode.Private);
            return new[] { preferences.GetString("udid", null), preferences.GetString("deviceID", null) };
        }
    }
}
