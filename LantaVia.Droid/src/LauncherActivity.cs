using Android.App;
using Android.OS;

namespace LantaVia.Droid
{
    /// <summary>
    /// The app's entry on the launcher: it starts MainActivity, which sets everything up.
    /// </summary>
    [Activity(Label = "LantaVia", MainLauncher = true)]
    public class LauncherActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            StartActivity(typeof(MainActivity));
        }
    }
}
