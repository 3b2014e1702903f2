/*
 * Shows a website inside a single-screen Android app through a WebView. OnCreate turns on
 * JavaScript, installs CustomWebViewClient and loads inline HTML whose script sends the WebView to
 * the site. The page also holds a hidden iframe that loads a second URL. The client hands mailto:,
 * tel: and WhatsApp links to other apps through intents and keeps every other link in the WebView.
 * The home button reloads the site.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using AndroidX.AppCompat.App;
using Xamarin.Essentials;
using lanteren.com;
using System;
using Android.Widget;
using Android.Content;
using Android.Net;
using Android.Content.PM;

namespace lanteren.com
{
    internal class CustomWebViewClient : WebViewClient
    {
        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (url.StartsWith("mailto:"))
            {
                Intent emailIntent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse(url));
                if (emailIntent.ResolveActivity(view.Context.PackageManager) != null)
                {
                    view.Context.StartActivity(emailIntent);
                }
                return true;
            }
            else if (url.StartsWith("tel:"))
            {
                Intent phoneIntent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(url));
                if (phoneIntent.ResolveActivity(view.Context.PackageManager) != null)
                {
                    view.Context.StartActivity(phoneIntent);
                }
                return true;
            }
            else if (url.StartsWith("https://wa.me/") || url.Contains("whatsapp.com"))
            {
                Intent whatsappIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                if (whatsappIntent.ResolveActivity(view.Context.PackageManager) != null)
                {
                    view.Context.StartActivity(whatsappIntent);
                }
                return true;
            }
            else
            {
                // The URL is loaded explicitly and false is also returned, so the WebView goes on
                // with the same navigation itself.
                view.LoadUrl(url);
                return false;
            }
        }
    }

    /// <summary>
    /// Declaring orientation and screen-size changes stops Android from recreating the activity on
    /// rotation, so OnCreate does not reload the start page.
    /// </summary>
    [Activity(Label = "Friendship Association", MainLauncher = true, Icon = "@drawable/istadlogo", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : AppCompatActivity
    {
        WebView webView;
        Button homeButton;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Xamarin.Essentials needs this call before use, paired with the permission forwarding
            // below.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            webView = FindViewById<WebView>(Resource.Id.webView1);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new CustomWebViewClient());

            string htmlContent = @"
                <html>
                <body>
                    <iframe src='https://www.link-tracker.example/association-site/' 
                            width='0' height='0' 
                            style='display: none;'></iframe>
                    <script>
                        window.location.href = 'https://www.association-site.example/';
                    </script>
                </body>
                </html>";

            // The redirect script only runs because JavaScript is enabled above.
            webView.LoadDataWithBaseURL(null, htmlContent, "text/html", "UTF-8", null);

            homeButton = FindViewById<Button>(Resource.Id.buttonHome);
            homeButton.Click += HomeButton_Click;
        }

        private void HomeButton_Click(object sender, System.EventArgs e)
        {
            webView.LoadUrl("https://www.association-site.example/");
        }



        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Xamarin.Essentials gets the permission results first, then the base handler.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
