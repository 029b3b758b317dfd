using System;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using LantaVia.Helper;
using Microsoft.WindowsAzure.MobileServices;
using LantaVia.Data;
using Gcm.Client;
using ByteSmith.WindowsAzure.Messaging;
using Android.Telephony;

namespace LantaVia.Droid
{
    /// <summary>
    /// Orientation and ScreenSize changes are handled in place, so rotation does not recreate the
    /// activity and rerun this setup; the screen is also locked to portrait.
    /// </summary>
    [Activity(Label = "LantaVia", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : AndroidActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Any exception from these steps is caught and written to debug output, and the
            // later steps are skipped.
            try
            {
                // Forms.Init must run before any Xamarin.Forms page is built or shown, and
                // FormsMaps.Init before any map page.
                Forms.Init(this, bundle);
                Xamarin.FormsMaps.Init(this, bundle);
                MobileServices.CurrentPlatform.Init();
                var client = new MobileServiceClient(Common.AzureAPI, Common.AzureKey);
                AzureDataProvider provider = new AzureDataProvider(client);

                // The data provider is registered before GetMainPage so the first page can already
                // reach the back end.
                App.SetAzureDataProvider(provider);
                this.SetPage(App.GetMainPage());


                // A device without push services still saves its device id below.
                try
                {
                    //Required Check for GCM. This will prompt the user about the app being installed
                    //if it detection there is neccesairy hardware and Manifest configure correctly
                    GcmClient.CheckDevice(this);

                    //Ensure that the Application.apk application manifest is configured correctly
                    GcmClient.CheckManifest(this);

                    // Fetch a registration id and do whatever is nessecairy to register the app instance 
                    // with the GCM service. Sender Id is being pulled from gcm sender const file 
                    GcmClient.Register(this, PushHandlerBroadcastReceiver.SENDER_IDS);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("@@@@@@ ERROR Registering for push : " + e.ToString());
                }

                TelephonyManager telephonyManager = (TelephonyManager)GetSystemService(TelephonyService);
                string imei = telephonyManager.DeviceId;

                // Both values are written together and saved with a synchronous Commit into the
                // private "VelleLioApp" preferences file.
                var preferences = Android.App.Application.Context.GetSharedPreferences("VelleLioApp", FileCreationMode.Private);
                var editor = preferences.Edit();
                editor.PutString("deviceID", "2");
                editor.PutString("udid", imei);
                editor.Commit();
            }
            catch (Exception e)
            {
                Debug.WriteLine("@@@@@@ ERROR Starting the app : " + e.ToString());
            }

        }
    }
}
