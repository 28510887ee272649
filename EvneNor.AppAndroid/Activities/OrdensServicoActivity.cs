/*
 * Android screen with three tabs over a ViewPager2, plus a toolbar menu that starts data syncs.
 * The sync item runs a full sync. The add item opens BarcodeScannerActivity, and when it returns
 * OK the scanned text goes to a partial sync. Both paths run UpdateData fire-and-forget through
 * ThreadHelper.Forget, which shows a progress dialog while it runs and reports any failure in an
 * alert.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager2.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using Google.Android.Material.Tabs;
using static Google.Android.Material.Tabs.TabLayout;
using static Google.Android.Material.Tabs.TabLayoutMediator;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "Ordens de Serviço",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        HardwareAccelerated = true,
        Theme = "@style/EvneNor.NoActionBar")]
    public class OrdensServicoActivity : BaseActivity, ITabConfigurationStrategy
    {
        [FindView(Resource.Id.tabLayout)]
        readonly TabLayout _tabLayout;

        [FindView(Resource.Id.viewPager)]
        readonly ViewPager2 _viewPager;

        [FindView(Resource.Id.toolbar)]
        readonly Toolbar _toolbar;

        /// <summary>
        /// Request code sent with the scanner intent, so OnActivityResult can recognise the
        /// scanner's reply.
        /// </summary>
        const int ScanBarcode = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_ordens_servico);

            SetSupportActionBar(_toolbar);

            _viewPager.Adapter = new OrdensServicoFragmentPageAdapter(this);

            // Swiping is turned off, so the user changes pages only by tapping tabs.
            _viewPager.UserInputEnabled = false;

            // Passing this as the strategy makes the mediator call OnConfigureTab for each page
            // position to set its label.
            new TabLayoutMediator(
                _tabLayout,
                _viewPager,
                this
            ).Attach();
        }

        public void OnConfigureTab(Tab tab, int position)
        {
            // Any position other than 0, 1 or 2 throws, so the page adapter must not report more
            // than three pages.
            tab.SetText(position switch
            {
                0 => "Lista",
                1 => "Mapa",
                2 => "Packs",
                _ => throw new NotImplementedException()
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.ordens_servico_menu, menu);

            TintMenuIcons(menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_sincronizar)
            {
                ThreadHelper.Forget(UpdateData(true));
            }
            else if (item.ItemId == Resource.Id.action_adicionar)
            {
                ThreadHelper.Forget(Adicionar());
            }

            // The base handler still runs after the sync or scan work has been started without
            // being awaited.
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Nothing is awaited here; the scan result arrives later through OnActivityResult.
        /// </summary>
        async Task Adicionar()
        {
            var intent = new Intent(this, typeof(BarcodeScannerActivity));

            intent.PutExtra("titulo", "Adicionar etapa");

            StartActivityForResult(intent, ScanBarcode);
        }

        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == ScanBarcode && resultCode == Result.Ok)
            {
                var text = data.GetStringExtra("text");

                // False requests a partial sync, with the scanned code passed as the item to add.
                ThreadHelper.Forget(UpdateData(false, text));
            }
        }

        async Task UpdateData(bool sincroniaCompleta, string codigoBarrasAdicionar = null)
        {
            var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");

            try
            {
                await DataContext.Current.Sincronizar(sincroniaCompleta, 0, codigoBarrasAdicionar);

                // The dialog is dismissed on both the success and failure paths, so it never stays
                // on screen after the sync ends.
                progressDialog.Dismiss();
            }
            catch (Exception ex)
            {
                progressDialog.Dismiss();

                // The exception message is shown as is, and the Ok button only closes the alert.
                new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                    .SetTitle("Erro ao sincronizar")
                    .SetMessage(ex.Message)
                    .SetPositiveButton("Ok", (o, e) => { })
                    .Show();
            }
        }
    }
}
