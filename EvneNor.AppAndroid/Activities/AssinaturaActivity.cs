/*
 * Lets the user draw a signature and hands it back to the calling activity. An existing signature
 * arrives as a serialized path in the "assinatura" string extra and is loaded into the drawing
 * view. The clear button empties that path. Saving returns the serialized path under the same key
 * with Result.Ok, and the back button returns Result.Canceled with an empty intent.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvneNor.AppAndroid.Components;
using EvneNor.AppAndroid.Graphics;
using EvneNor.AppAndroid.Helpers;
using System;

namespace EvneNor.AppAndroid.Activities
{
    /// <summary>
    /// Handling orientation and screen-size changes here keeps the activity from being recreated on
    /// rotation, so a half-drawn signature survives.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, Theme = "@style/EvneNor.NoActionBar")]
    public class AssinaturaActivity : BaseActivity
    {
        #region Componentes

        [FindView(Resource.Id.assinatura)] 
        readonly AssinaturaEditView _assinatura;
        [FindView(Resource.Id.clearButton)] 
        readonly Button _clearButton;
        [FindView(Resource.Id.salvarButton)] 
        readonly Button _salvarButton;
        [FindView(Resource.Id.voltarButton)] 
        readonly Button _voltarButton;

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Android requires RequestWindowFeature to be called before SetContentView.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            this.SetContentView(Resource.Layout.assinatura_layout);

            var assinatura = this.Intent.GetStringExtra("assinatura");
            // With no extra or an empty one, the view keeps the path it created for itself in its
            // constructor.
            if (!string.IsNullOrEmpty(assinatura))
            {
                this._assinatura.Path = new SVGPath(assinatura);
            }

            this._clearButton.Click += (Object o, EventArgs e) =>
            {
                this._assinatura.Clear();
            };

            this._salvarButton.Click += (Object o, EventArgs e) =>
            {
                var intent = new Android.Content.Intent();
                // Uses the same extra key as the one read at startup, so a caller can pass the
                // result straight back in for editing.
                intent.PutExtra("assinatura", this._assinatura.Path.Serialize());

                this.SetResult(Result.Ok, intent);
                this.Finish();
            };

            this._voltarButton.Click += (Object o, EventArgs e) =>
            {
                var intent = new Android.Content.Intent();

                this.SetResult(Result.Canceled, intent);
                this.Finish();
            };
        }
    }
}
