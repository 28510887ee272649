/*
 * Activity that shows one page in a WebView, with its title and address read from the Intent
 * extras "Title" and "Url".
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using EvneNor.AppAndroid.Helpers;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "EvneNor")]
    public class WebViewActivity : BaseActivity
    {
        [FindView(Resource.Id.webView)]
        readonly WebView _webView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_web_view);

            // An absent extra yields null.
            Title = Intent.GetStringExtra("Title");
            _webView.LoadUrl(Intent.GetStringExtra("Url"));
        }
    }
}
