/*
 * Runs a foreground service that records the device's position into DataContext while the service
 * is started. On creation it shows an ongoing notification and picks a location source: the fused
 * provider when Google Play Services is present, and the platform GPS provider otherwise. Each
 * start checks four permissions and either begins updates or stops the service, and it watches for
 * an invalid token so that signing out ends tracking. Destroying the service removes the updates
 * and triggers a sync, and a static instance reference backs IsRunning.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Locations;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using Android.OS;
using Android.Runtime;
using Android.Content.PM;
using System;

namespace EvneNor.AppAndroid.Services;

[Service(Exported = true, ForegroundServiceType = ForegroundService.TypeLocation)]
public class TrackService: Service, Android.Locations.ILocationListener
{
    /// <summary>
    /// Update interval in milliseconds; SmallestDisplacement is in metres, and both are passed to
    /// whichever provider is active.
    /// </summary>
    private const int Interval = 10_000;
    private const int SmallestDisplacement = 5;

    private FusedLocationProviderClient _apiClient;
    private LocationCallback? _locationCallback;

    private LocationManager? _locationManager;
    private IDisposable? _invalidTokenObserver;

    public static bool IsRunning => _instance != null;
    /// <summary>
    /// Set in OnCreate and cleared in OnDestroy only by the same instance.
    /// </summary>
    private static TrackService _instance = null;

    public override void OnCreate()
    {
        base.OnCreate();
        _instance = this;

        // Called here and again on every start, because a service started for the foreground must
        // call StartForeground promptly.
        PromoteToForeground();

        if (Utilities.IsGooglePlayServicesInstalled())
        {
            _apiClient = LocationServices.GetFusedLocationProviderClient(this);
            _locationCallback = new LocationCallback();
            _locationCallback.LocationResult += LocationCallback_LocationResult;
        }
        else
        {
            _locationManager = (LocationManager)(GetSystemService(Context.LocationService)!);
        }
    }

    // Associação
    //
    public override IBinder OnBind(Intent intent)
    {
        // Returning null makes the service start-only, so clients cannot bind to it.
        return null;
    }

    // Início do serviço
    //
    private bool HasRequiredPermissions()
    {
        // All four permissions must be granted; a single denial stops the service.
        return new[]
            {
                Android.Manifest.Permission.AccessFineLocation,
                Android.Manifest.Permission.AccessCoarseLocation,
                Android.Manifest.Permission.Internet,
                Android.Manifest.Permission.AccessNetworkState
            }
            .All(p => ContextCompat.CheckSelfPermission(this, p) == Android.Content.PM.Permission.Granted);
    }

    [return: GeneratedEnum]
    public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags,
        int startId)
    {
        PromoteToForeground();

        if (HasRequiredPermissions())
        {
            StartTracking();

            // Logging out or an invalid token stops the service; a repeated start replaces the
            // earlier observer.
            _invalidTokenObserver?.Dispose();
            _invalidTokenObserver = DataContext.Current.ObserveInvalidToken(() => StopSelf());
        }
        else
        {
            StopSelf();
        }

        return base.OnStartCommand(intent, flags, startId);
    }

    private void PromoteToForeground()
    {
        var intent = new Intent(this, typeof(MainActivity));
        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);

        var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable);

        var notification = new NotificationCompat.Builder(this, NotificationChannelHelper.GetTrackingServiceChannelId(this))
             .SetContentTitle("EvneNor Biker")
             .SetContentText("Rastreio ativo")
             .SetSmallIcon(Resource.Drawable.notification_icon)
             .SetContentIntent(pendingIntent)
             .SetCategory(Android.App.Notification.CategoryService)
             .SetOngoing(true)
             .SetForegroundServiceBehavior(NotificationCompat.ForegroundServiceImmediate)
             .Build();

        // Reusing id 1337 on each call updates the one notification instead of adding another.
        StartForeground(1337, notification);
    }

    private void StartTracking()
    {
        if (_apiClient != null)
        {
            var locationRequest = LocationRequest.Create()
                .SetPriority(LocationRequest.PriorityHighAccuracy)
                .SetInterval(Interval)
                .SetSmallestDisplacement(SmallestDisplacement);

            // Results arrive through _locationCallback, which forwards LastLocation to
            // OnLocationChanged.
            _apiClient.RequestLocationUpdatesAsync(locationRequest, _locationCallback, null);
        }
        else
        {
            // Passing this registers the service itself as the ILocationListener, so fixes land in
            // OnLocationChanged.
            _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, Interval, SmallestDisplacement, this);
        }
    }

    private void StopTracking()
    {
        if (_apiClient != null)
        {
            _apiClient.RemoveLocationUpdatesAsync(_locationCallback);
        }
        else
        {
            _locationManager.RemoveUpdates(this);
        }

        // A sync runs every time tracking stops, so positions collected so far are handed to
        // Sincronizar.
        DataContext.Current.Sincronizar();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        StopTracking();

        _invalidTokenObserver?.Dispose();
        _invalidTokenObserver = null;

        // Keeps a newer instance's reference from being cleared if a second instance was created
        // before this one was destroyed.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    // Eventos
    //
    void LocationCallback_LocationResult(object? sender, LocationCallbackResultEventArgs e)
    {
        // LastLocation can be null, and OnLocationChanged ignores that case.
        OnLocationChanged(e.Result.LastLocation);
    }

    public void OnLocationChanged(Location location)
    {
        if (location != null)
        {
            // The timestamp comes from the device clock at delivery time, not from the fix time
            // carried by the Location.
            DataContext.Current.AdicionarLocalizacao(new Localizacao
            {
                DataHora = DateTime.Now,
                Longitude = location.Longitude,
                Latitude = location.Latitude
            });
        }
    }

    /// <summary>
    /// The provider and status callbacks are required by ILocationListener and do nothing here.
    /// </summary>
    public void OnProviderDisabled(string provider)
    {
    }

    public void OnProviderEnabled(string provider)
    {
    }

    public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
    {
    }
}
