// Stand-in for Android.Locations: the location service keeps the last fix per provider, set by the start's typed
// location command, and hands each new fix to the listeners that asked for updates.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
	/// <summary>
	/// Imitates the location service and network state. Fix stores a GPS fix as the last known
	/// location and calls each registered listener outside the lock. ConnectivityManager reports
	/// Wi-Fi or mobile from one static flag.
	/// </summary>
	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

	public class Location : Java.Lang.Object
	{
		public Location (string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public long Time { get; set; }
	}

	public interface ILocationListener
	{
		void OnLocationChanged (Location location);
		void OnProviderDisabled (string provider);
		void OnProviderEnabled (string provider);
		void OnStatusChanged (string provider, Availability status, Bundle extras);
	}

	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";

		readonly Dictionary<string, Location> last = new Dictionary<string, Location> ();
		readonly List<ILocationListener> listeners = new List<ILocationListener> ();

		public Location GetLastKnownLocation (string provider) { lock (last) return last.GetValueOrDefault (provider); }
		/// <summary>
		/// Provider, minTime and minDistance are ignored here, so every fix reaches every listener,
		/// unlike Android.
		/// </summary>
		public void RequestLocationUpdates (string provider, long minTime, float minDistance, ILocationListener listener) { lock (listeners) listeners.Add (listener); }
		public void RemoveUpdates (ILocationListener listener) { lock (listeners) listeners.Remove (listener); }

		/// A new fix from the device's GPS.
		public void Fix (double latitude, double longitude)
		{
			var location = new Location (GpsProvider) { Latitude = latitude, Longitude = longitude, Time = DateTimeOffset.Now.ToUnixTimeMilliseconds () };
			lock (last)
				last [GpsProvider] = location;
			ILocationListener [] current;
			lock (listeners)
				current = listeners.ToArray ();
			foreach (var l in current)
				l.OnLocationChanged (location);
		}
	}
}

namespace Android.Net
{
	public enum ConnectivityType { Mobile = 0, Wifi = 1 }
	public enum TransportType { Cellular = 0, Wifi = 1 }

	public class Network : Java.Lang.Object { }

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected { get; set; }
		public ConnectivityType Type { get; set; }
	}

	public class NetworkCapabilities : Java.Lang.Object
	{
		internal TransportType Transport;
		public bool HasTransport (TransportType transport) => transport == Transport;
	}

	/// The device is on Wi-Fi until the start's command switches it to the mobile network.
	public class ConnectivityManager : Java.Lang.Object
	{
		public static bool Wifi { get; set; } = true;
		public Network ActiveNetwork => new Network ();
		public NetworkCapabilities GetNetworkCapabilities (Network network) => new NetworkCapabilities { Transport = Wifi ? TransportType.Wifi : TransportType.Cellular };
		public NetworkInfo ActiveNetworkInfo => new NetworkInfo { IsConnected = true, Type = Wifi ? ConnectivityType.Wifi : ConnectivityType.Mobile };
	}
}
