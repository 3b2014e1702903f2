// Stand-in for Android, AndroidX and Xamarin.Essentials: a plain device that prints what it would show.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;

namespace Android.OS { public class Bundle { } }
namespace Android.Runtime { public class GeneratedEnumAttribute : Attribute { } }
namespace Android.Content.PM { public enum Permission { } public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 } }
namespace Android.Net { public class Uri { string text; public static Uri Parse(string uriString) => new Uri { text = uriString }; public override string ToString() => text; } }

namespace Android.Content
{
    public class ComponentName { }

    public class PackageManager { public static HashSet<string> Actions = new() { Intent.ActionSendto, Intent.ActionDial, Intent.ActionView }; }

    public class Context
    {
        public PackageManager PackageManager { get; } = new();
        public void StartActivity(Intent intent) => Console.WriteLine($"start {intent.Action} {intent.Data}");
    }

    public class Intent
    {
        public const string ActionSendto = "android.intent.action.SENDTO", ActionDial = "android.intent.action.DIAL", ActionView = "android.intent.action.VIEW";
        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// Real ResolveActivity matches the whole intent, data included, against installed apps;
        /// this stub ignores pm and the URI and only checks Action against Actions.
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) => PackageManager.Actions.Contains(Action) ? new ComponentName() : null;
    }
}

namespace Android.Views
{
    public class View
    {
        public Context Context { get; set; }
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace Android.Widget { public class Button : View { } }

namespace Android.Webkit
{
    public class WebSettings { public bool JavaScriptEnabled { get; set; } }

    public class WebViewClient { [Obsolete] public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false; }

    public class WebView : View
    {
        public WebSettings Settings { get; } = new();
        public WebViewClient WebViewClient { get; private set; }
        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public void LoadUrl(string url) => Console.WriteLine("load " + url);
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Console.WriteLine("load " + data);
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute { public string Label { get; set; } public bool MainLauncher { get; set; } public string Icon { get; set; } public ConfigChanges ConfigurationChanges { get; set; } }

    public class Activity : Context
    {
        readonly Dictionary<int, View> views = new();
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public void SetContentView(int layoutResID) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public T FindViewById<T>(int id) where T : View, new()
        {
            // Real FindViewById gives null for an id not in the layout; this stub creates and
            // caches a new T for any id.
            if (!views.TryGetValue(id, out View view)) views[id] = view = new T { Context = this };
            return (T)view;
        }

        // Launches the app, then taps links in the WebView, clicks views named by id or rotates.
        public static void Main(string[] taps)
        {
            Activity activity = new lanteren.com.MainActivity();
            activity.OnCreate(null);
            foreach (string tap in taps)
            {
                if (tap.Contains(':'))
                {
                    WebView webView = activity.FindViewById<WebView>(lanteren.com.Resource.Id.webView1);
#pragma warning disable CS0612
                    // A real WebView loads the URL itself when this returns false; here the result
                    // is ignored, so nothing loads.
                    webView.WebViewClient.ShouldOverrideUrlLoading(webView, tap);
                }
                else if (tap != "rotate") activity.FindViewById<View>((int)typeof(lanteren.com.Resource.Id).GetField(tap).GetValue(null)).PerformClick();
                else if (!typeof(lanteren.com.MainActivity).GetCustomAttribute<ActivityAttribute>().ConfigurationChanges.HasFlag(ConfigChanges.Orientation | ConfigChanges.ScreenSize)) (activity = new lanteren.com.MainActivity()).OnCreate(null);
            }
        }
    }
}

namespace AndroidX.AppCompat.App { public class AppCompatActivity : Android.App.Activity { } }

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Bundle bundle) { }
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
