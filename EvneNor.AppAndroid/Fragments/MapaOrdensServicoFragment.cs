/*
 * Draws every service order on a Google map: route polylines for travel orders, and markers for
 * depots and for stages with coordinates. Tapping a marker opens ItensMapaActivity for its
 * position. Until OnMapReady stores the map, ExibirInformacoes returns at once. The first draw
 * after the map is ready fits the camera to all markers, while redraws from OnResume and
 * data-change notices clear and repaint without moving the camera. Marker bitmaps come from
 * MarkerFactory, keyed by color and letter.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Graphics;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Color = Android.Graphics.Color;

namespace EvneNor.AppAndroid.Fragments
{
    public class MapaOrdensServicoFragment : BaseFragment, IOnMapReadyCallback
    {
        /// <summary>
        /// Zoom level used when centering on the device location.
        /// </summary>
        private const int _zoom = 18;

        /// <summary>
        /// Null until OnMapReady runs.
        /// </summary>
        private GoogleMap? _map;

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_mapa, container, false);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var mapFragment = (SupportMapFragment)ChildFragmentManager.FindFragmentById(Resource.Id.map)!;

            // OnMapReady is called back with the map once it is ready.
            mapFragment.GetMapAsync(this);
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Change refreshes pass false so the camera keeps wherever the user has moved it;
            // changes made while paused are drawn on resume.
            DisposeOnPause(DataContext.Current.ObserveChanges(() => ThreadHelper.RunOnUIThread(() => ThreadHelper.Forget(ExibirInformacoes(false)))));
            ThreadHelper.Forget(ExibirInformacoes(false));
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            // The location layer is enabled only if fine location permission is granted at this
            // moment; nothing here checks it again.
            googleMap.MyLocationEnabled = PermissionsHelper.HasPermission(Context, Android.Manifest.Permission.AccessFineLocation);

            googleMap.UiSettings.MapToolbarEnabled = false;

            googleMap.SetMapStyle(MapStyleOptions.LoadRawResourceStyle(Context, Resource.Raw.style));

            googleMap.MarkerClick += GoogleMap_MarkerClick;
            googleMap.MyLocationButtonClick += GoogleMap_MyLocationButtonClick;

            _map = googleMap;

            // The first draw fits the camera to all markers; later redraws leave the camera alone.
            ThreadHelper.Forget(ExibirInformacoes(true));
        }

        private void GoogleMap_MyLocationButtonClick(object? sender, GoogleMap.MyLocationButtonClickEventArgs e)
        {
            var locationManager = (Android.Locations.LocationManager)Context!.GetSystemService(Android.Content.Context.LocationService)!;

            // Uses the GPS provider's last known fix, which can be null, in which case the camera
            // stays put.
            var currentLocation = locationManager.GetLastKnownLocation(Android.Locations.LocationManager.GpsProvider);

            if (currentLocation != null)
            {
                var location = new LatLng(currentLocation.Latitude, currentLocation.Longitude);

                (sender as GoogleMap)!.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(location, _zoom));
            }

            // Marking the event handled stops the map's own button behavior, so only the animation
            // above runs.
            e.Handled = true;
        }

        private void GoogleMap_MarkerClick(object? sender, GoogleMap.MarkerClickEventArgs e)
        {
            var intent = new Intent(Context, typeof(ItensMapaActivity));

            // The marker's coordinates are the only extras passed on; no order or stage identity
            // goes with them.
            intent.PutExtra("latitude", e.Marker.Position.Latitude);
            intent.PutExtra("longitude", e.Marker.Position.Longitude);

            StartActivity(intent);
        }

        private async Task ExibirInformacoes(bool fitAllMarkers)
        {
            if (_map == null)
                return;

            // Everything is removed and redrawn from scratch, so repeated calls never stack
            // duplicate markers or polylines.
            _map.Clear();

            var markers = new List<MarkerOptions>();

            // The pack in each pair is not used here.
            foreach (var (pack, os) in DataContext.Current.ObterTodasOrdensServico())
            {
                // Only travel orders with a stored route string get a polyline;
                // Utilities.AddPolyline builds the line from that string.
                if (os.Tipo == TipoOrdemServico.Deslocamento && !String.IsNullOrEmpty(os.OverviewPolyline))
                {
                    _map.AddPolyline(Utilities.AddPolyline(new PolylineOptions().InvokeWidth(5).InvokeColor((int)Color.ParseColor("#6A91FA")), os.OverviewPolyline));
                }

                // Depots without both coordinates are skipped; the rest get a D marker at z-index
                // 0, below every stage marker.
                foreach (var depo in os.Depositos.Where(d => d.Local.Latitude.HasValue && d.Local.Longitude.HasValue))
                {
                    var options = new MarkerOptions();

                    options.SetPosition(new LatLng(depo.Local.Latitude!.Value, depo.Local.Longitude!.Value));
                    options.SetTitle($"OS {os.Numero} - Depósito {depo.Numero}");
                    options.SetIcon(MarkerFactory.CreateMarker("#000000", "D"));
                    options.InvokeZIndex(0);

                    _map.AddMarker(options);
                    markers.Add(options);
                }

                foreach (var etapa in os.Etapas.Where(e => e.Local.Latitude.HasValue && e.Local.Longitude.HasValue))
                {
                    BitmapDescriptor? icon = null;
                    var title = string.Empty;

                    // The label depends on the order type: travel stages show their number,
                    // deliveries E and collections C. Any other type leaves icon null and gets no
                    // marker.
                    if (os.Tipo == TipoOrdemServico.Deslocamento)
                    {
                        icon = MarkerFactory.CreateMarker(ObterCor(etapa.Situacao), etapa.Numero.ToString());
                        title = $"OS {os.Numero} - Etapa {etapa.Numero}";
                    }
                    else if (os.Tipo == TipoOrdemServico.Entrega)
                    {
                        icon = MarkerFactory.CreateMarker(ObterCor(etapa.Situacao), "E");
                        title = $"OS {os.Numero} - Entrega {etapa.Numero}";
                    }
                    else if (os.Tipo == TipoOrdemServico.Coleta)
                    {
                        icon = MarkerFactory.CreateMarker(ObterCor(etapa.Situacao), "C");
                        title = $"OS {os.Numero} - Coleta {etapa.Numero}";
                    }

                    if (icon != null)
                    {
                        var options = new MarkerOptions();

                        options.SetPosition(new LatLng(etapa.Local.Latitude!.Value, etapa.Local.Longitude!.Value));
                        options.SetTitle(title);
                        options.SetIcon(icon);
                        // A higher z-index draws on top, so pending stages cover finished ones at
                        // the same spot.
                        options.InvokeZIndex(ObterZIndex(etapa.Situacao));

                        _map.AddMarker(options);
                        markers.Add(options);
                    }
                }
            }

            // Fits only when there is at least one marker, since the bounds need a point to build
            // from.
            if (markers.Count > 0 & fitAllMarkers)
            {
                var boundsBuilder = new LatLngBounds.Builder();

                foreach (var marker in markers)
                    boundsBuilder.Include(marker.Position); // Position is place of markers

                var bounds = boundsBuilder.Build();

                // 40 dp of padding keeps edge markers away from the map border.
                var padding = UnitHelper.DpToPixelInt(40);

                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(bounds, padding);

                await Task.Delay(100);

                _map.MoveCamera(cameraUpdate);
            }
        }

        /// <summary>
        /// Maps each stage situation to a marker fill color. CienteInicial and ProntaPraEnviar
        /// share a color, and any unlisted situation, Baixada included, gets the fallback.
        /// </summary>
        private static string ObterCor(SituacaoEtapa situacao)
        {
            return situacao switch
            {
                SituacaoEtapa.Pendente => "#379EBC",
                SituacaoEtapa.CienteInicial => "#F89406",
                SituacaoEtapa.ProntaPraEnviar => "#F89406",
                SituacaoEtapa.ConcluidaComRestricao => "#51A351",
                SituacaoEtapa.Interrompida => "#C33B34",
                _ => "#999999"
            };
        }

        /// <summary>
        /// Pendente is highest at 7, descending to Baixada at 2; any other situation gets 1, still
        /// above depot markers at 0.
        /// </summary>
        private static int ObterZIndex(SituacaoEtapa situacao)
        {
            return situacao switch
            {
                SituacaoEtapa.Pendente => 7,
                SituacaoEtapa.CienteInicial => 6,
                SituacaoEtapa.ProntaPraEnviar => 5,
                SituacaoEtapa.ConcluidaComRestricao => 4,
                SituacaoEtapa.Interrompida => 3,
                SituacaoEtapa.Baixada => 2,
                _ => 1
            };
        }
    }
}
