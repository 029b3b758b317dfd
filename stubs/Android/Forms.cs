// Stand-in for the Xamarin.Forms Android platform (Forms.Init, AndroidActivity, FormsMaps), which
// needs Android: Forms runs its pages here on the Phone in this folder, which shows them as text.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Gives Forms the phone's services and screen, and shows the pages' alerts on the phone.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new PhoneServices();
            Device.Info = new PhoneInfo();
            MessagingCenter.Subscribe<Page, AlertArguments>(Phone.Current, Page.AlertSignalName, (page, alert) =>
            {
                Phone.Current.Log("alert: " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                alert.SetResult(alert.Accept != null);
            });
        }
    }

    class PhoneInfo : DeviceInfo
    {
        public override Size PixelScreenSize
        {
            get { return new Size(1080, 1920); }
        }

        public override Size ScaledScreenSize
        {
            get { return new Size(360, 640); }
        }

        public override double ScalingFactor
        {
            get { return 3; }
        }
    }

    class PhoneServices : IPlatformServices
    {
        public bool IsInvokeRequired
        {
            get { return !Phone.Current.IsMainThread; }
        }

        public string RuntimePlatform
        {
            get { return Device.Android; }
        }

        public OSAppTheme RequestedTheme
        {
            get { return OSAppTheme.Light; }
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            Phone.Current.Post(action);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            return 14;
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return new HttpClient().GetStreamAsync(uri, cancellationToken);
        }

        public void OpenUriAction(Uri uri)
        {
            Phone.Current.Log("opens: " + uri);
        }

        public void QuitApplication()
        {
            Phone.Current.HasQuit = true;
        }

        /// <summary>
        /// Nothing is drawn, so a view has no size of its own.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(-1, -1));
        }

        public Ticker CreateTicker()
        {
            throw new NotSupportedException();
        }

        public string GetHash(string input)
        {
            throw new NotSupportedException();
        }

        public string GetMD5Hash(string input)
        {
            throw new NotSupportedException();
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException();
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidActivity : Activity
    {
        /// <summary>
        /// Puts the page on the phone's screen.
        /// </summary>
        public void SetPage(Page page)
        {
            Phone.Current.Root = page;
        }
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// No map page is reached from the app, so there is no map to set up.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
        }
    }
}
