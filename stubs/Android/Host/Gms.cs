// Stand-in for Google Play Services: Maps (a map is a list of its markers, each a button that raises MarkerClick),
// Location (the fused client hands on the device's GPS fixes from the location service) and Common (services present).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Common
{
	/// <summary>
	/// Imitates Play Services. Availability always reports success, and the fused location client
	/// forwards the LocationManager's GPS fixes to the callback. A map is the fragment's
	/// LinearLayout, where each added marker becomes a button whose click raises MarkerClick.
	/// GetMapAsync posts OnMapReady to the main looper, so the map gets the view that OnCreateView
	/// set.
	/// </summary>
	public class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
	}

	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();
		public int IsGooglePlayServicesAvailable (Context context) => ConnectionResult.Success;
		public bool IsUserResolvableError (int errorCode) => false;
		public string GetErrorString (int errorCode) => "Google Play services error " + errorCode;
	}
}

namespace Android.Gms.Location
{
	public class LocationRequest : Java.Lang.Object
	{
		public const int PriorityHighAccuracy = 100;
		public static LocationRequest Create () => new LocationRequest ();
		public int Priority { get; private set; }
		public long Interval { get; private set; }
		public float SmallestDisplacement { get; private set; }
		public LocationRequest SetPriority (int priority) { Priority = priority; return this; }
		public LocationRequest SetInterval (long millis) { Interval = millis; return this; }
		public LocationRequest SetSmallestDisplacement (float meters) { SmallestDisplacement = meters; return this; }
	}

	public class LocationResult : Java.Lang.Object
	{
		public LocationResult (Android.Locations.Location last) { LastLocation = last; }
		public Android.Locations.Location LastLocation { get; }
	}

	public class LocationCallbackResultEventArgs : EventArgs
	{
		public LocationCallbackResultEventArgs (LocationResult result) { Result = result; }
		public LocationResult Result { get; }
	}

	public class LocationCallback : Java.Lang.Object, Android.Locations.ILocationListener
	{
		public event EventHandler<LocationCallbackResultEventArgs> LocationResult;
		void Android.Locations.ILocationListener.OnLocationChanged (Android.Locations.Location location) =>
			LocationResult?.Invoke (this, new LocationCallbackResultEventArgs (new LocationResult (location)));
		void Android.Locations.ILocationListener.OnProviderDisabled (string provider) { }
		void Android.Locations.ILocationListener.OnProviderEnabled (string provider) { }
		void Android.Locations.ILocationListener.OnStatusChanged (string provider, Android.Locations.Availability status, Bundle extras) { }
	}

	public class FusedLocationProviderClient : Java.Lang.Object
	{
		readonly Android.Locations.LocationManager manager;
		internal FusedLocationProviderClient (Context context) { manager = (Android.Locations.LocationManager) context.GetSystemService (Context.LocationService); }

		public System.Threading.Tasks.Task RequestLocationUpdatesAsync (LocationRequest request, LocationCallback callback, Looper looper)
		{
			// Priority is dropped and updates always come from the GPS provider, whatever the
			// request asks, unlike the fused provider, which chooses its sources by priority.
			manager.RequestLocationUpdates (Android.Locations.LocationManager.GpsProvider, request.Interval, request.SmallestDisplacement, callback);
			return System.Threading.Tasks.Task.CompletedTask;
		}

		public System.Threading.Tasks.Task RemoveLocationUpdatesAsync (LocationCallback callback)
		{
			manager.RemoveUpdates (callback);
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}

	public static class LocationServices
	{
		public static FusedLocationProviderClient GetFusedLocationProviderClient (Context context) => new FusedLocationProviderClient (context);
	}
}

namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng (double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
		public override string ToString () => $"({Latitude}, {Longitude})";
	}

	public class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds (LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
		public LatLng Southwest { get; }
		public LatLng Northeast { get; }

		public class Builder : Java.Lang.Object
		{
			readonly List<LatLng> points = new List<LatLng> ();
			public Builder Include (LatLng point) { points.Add (point); return this; }
			public LatLngBounds Build ()
			{
				if (points.Count == 0)
					throw new Java.Lang.IllegalStateException ("no included points");
				double s = double.MaxValue, w = double.MaxValue, n = double.MinValue, e = double.MinValue;
				foreach (var p in points) {
					s = Math.Min (s, p.Latitude); n = Math.Max (n, p.Latitude);
					w = Math.Min (w, p.Longitude); e = Math.Max (e, p.Longitude);
				}
				return new LatLngBounds (new LatLng (s, w), new LatLng (n, e));
			}
		}
	}

	public class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor (Android.Graphics.Bitmap bitmap) { Bitmap = bitmap; }
		internal Android.Graphics.Bitmap Bitmap { get; }
	}

	public static class BitmapDescriptorFactory
	{
		public static BitmapDescriptor FromBitmap (Android.Graphics.Bitmap image) => new BitmapDescriptor (image);
	}

	public class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }
		public string Title { get; private set; }
		public BitmapDescriptor Icon { get; private set; }
		public float ZIndex { get; private set; }
		public MarkerOptions SetPosition (LatLng position) { Position = position; return this; }
		public MarkerOptions SetTitle (string title) { Title = title; return this; }
		public MarkerOptions SetIcon (BitmapDescriptor icon) { Icon = icon; return this; }
		public MarkerOptions InvokeZIndex (float zIndex) { ZIndex = zIndex; return this; }
	}

	public class Marker : Java.Lang.Object
	{
		internal Marker (MarkerOptions options) { Position = options.Position; Title = options.Title; }
		public LatLng Position { get; }
		public string Title { get; }
	}

	public class PolylineOptions : Java.Lang.Object
	{
		public List<LatLng> Points { get; } = new List<LatLng> ();
		public PolylineOptions InvokeWidth (float width) => this;
		public PolylineOptions InvokeColor (int color) => this;
		public PolylineOptions Add (LatLng point) { Points.Add (point); return this; }
	}

	public class Polyline : Java.Lang.Object { }

	public class MapStyleOptions : Java.Lang.Object
	{
		public static MapStyleOptions LoadRawResourceStyle (Context context, int resourceId) => new MapStyleOptions ();
	}
}

namespace Android.Gms.Maps
{
	using Android.Gms.Maps.Model;

	public interface IOnMapReadyCallback
	{
		void OnMapReady (GoogleMap googleMap);
	}

	public class CameraUpdate : Java.Lang.Object { }

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLngZoom (LatLng latLng, float zoom) => new CameraUpdate ();
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding) => new CameraUpdate ();
	}

	public class UiSettings : Java.Lang.Object
	{
		public bool MapToolbarEnabled { get; set; } = true;
	}

	public class GoogleMap : Java.Lang.Object
	{
		readonly ViewGroup view;
		internal GoogleMap (ViewGroup view) { this.view = view; }

		public bool MyLocationEnabled { get; set; }
		public UiSettings UiSettings { get; } = new UiSettings ();
		public bool SetMapStyle (MapStyleOptions style) => true;
		/// <summary>
		/// Styles and camera updates are accepted and ignored in this stub, whereas Google Maps
		/// applies them to the shown map.
		/// </summary>
		public void AnimateCamera (CameraUpdate update) { }
		public void MoveCamera (CameraUpdate update) { }
		public void Clear () => view.RemoveAllViews ();
		/// <summary>
		/// Nothing is drawn here: the options are not kept, and the returned Polyline has no
		/// members.
		/// </summary>
		public Polyline AddPolyline (PolylineOptions options) => new Polyline ();

		public Marker AddMarker (MarkerOptions options)
		{
			var marker = new Marker (options);
			var button = new Android.Widget.Button (view.Context) { Text = options.Title };
			button.Click += (s, e) => MarkerClick?.Invoke (this, new MarkerClickEventArgs (marker));
			view.AddView (button);
			return marker;
		}

		/// The device's my-location button.
		public void ClickMyLocationButton () => MyLocationButtonClick?.Invoke (this, new MyLocationButtonClickEventArgs ());

		public event EventHandler<MarkerClickEventArgs> MarkerClick;
		public event EventHandler<MyLocationButtonClickEventArgs> MyLocationButtonClick;

		public class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs (Marker marker) { Marker = marker; }
			public Marker Marker { get; }
			public bool Handled { get; set; }
		}

		public class MyLocationButtonClickEventArgs : EventArgs
		{
			public bool Handled { get; set; }
		}
	}

	[Register ("com/google/android/gms/maps/SupportMapFragment")]
	public class SupportMapFragment : AndroidX.Fragment.App.Fragment
	{
		Android.Widget.LinearLayout view;
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
			view = new Android.Widget.LinearLayout (Context);
		public void GetMapAsync (IOnMapReadyCallback callback) => new Handler (Looper.MainLooper).Post (() => callback.OnMapReady (new GoogleMap (view)));
	}
}
