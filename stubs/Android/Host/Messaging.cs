// Stand-in for notifications (NotificationManager keeps what is posted; tapping one sends its pending intent) and
// Firebase Cloud Messaging: the start's typed push and token commands hand a message or a new token to the app's
// service registered for MESSAGING_EVENT, the way the Firebase SDK does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android
{
	public sealed partial class Resource
	{
		public static class Attribute { }
	}
}

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags { UpdateCurrent = 0x8000000, Immutable = 0x4000000 }
	public enum NotificationImportance { Default = 3 }
	public enum NotificationVisibility { Public = 1 }

	public class PendingIntent : Java.Lang.Object
	{
		readonly Context context;
		readonly Intent intent;
		PendingIntent (Context context, Intent intent) { this.context = context; this.intent = intent; }
		/// <summary>
		/// The request code and flags are ignored, so each call yields a separate intent, unlike
		/// Android, which uses them to match and update an existing PendingIntent.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, intent);
		public void Send () => context.StartActivity (intent);
	}

	public class Notification : Java.Lang.Object
	{
		public const string CategoryService = "service";
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }
		public bool AutoCancel { get; internal set; }
	}

	public class NotificationChannel : Java.Lang.Object
	{
		/// <summary>
		/// The name and importance are dropped, unlike Android, which keeps them on the channel.
		/// </summary>
		public NotificationChannel (string id, string name, NotificationImportance importance) { Id = id; }
		public string Id { get; }
		public Android.Graphics.Color LightColor { get; set; }
		public NotificationVisibility LockscreenVisibility { get; set; }
		public void SetVibrationPattern (long [] pattern) { }
	}

	public class NotificationManager : Java.Lang.Object
	{
		readonly Dictionary<int, Notification> shown = new Dictionary<int, Notification> ();
		public IReadOnlyDictionary<int, Notification> Shown { get { lock (shown) return new Dictionary<int, Notification> (shown); } }
		/// <summary>
		/// Channels are not recorded, so posting a notification never depends on its channel
		/// existing here, unlike Android 8 and later.
		/// </summary>
		public void CreateNotificationChannel (NotificationChannel channel) { }

		public void Notify (int id, Notification notification)
		{
			lock (shown)
				shown [id] = notification;
			Console.WriteLine ($"[notification {id}] {notification.Title}: {notification.Text}");
		}

		/// The user taps the notification: its intent is sent and, with auto-cancel, it goes away.
		public bool Tap (int id)
		{
			Notification n;
			lock (shown)
				if (!shown.TryGetValue (id, out n))
					return false;
			if (n.AutoCancel)
				Remove (id);
			n.ContentIntent?.Send ();
			return true;
		}

		internal void Remove (int id)
		{
			lock (shown)
				shown.Remove (id);
		}
	}

	public abstract partial class Service
	{
		int? foregroundId;

		public void StartForeground (int id, Notification notification)
		{
			foregroundId = id;
			((NotificationManager) GetSystemService (NotificationService)).Notify (id, notification);
		}

		/// A stopped service's foreground notification goes away with it.
		void EndForeground ()
		{
			if (foregroundId != null)
				((NotificationManager) GetSystemService (NotificationService)).Remove (foregroundId.Value);
		}
	}
}

namespace AndroidX.Core.App
{
	public static class NotificationCompat
	{
		public const int ForegroundServiceImmediate = 1;

		public class Builder : Java.Lang.Object
		{
			readonly Android.App.Notification n = new Android.App.Notification ();
			public Builder (Context context, string channelId) { }
			public Builder SetContentTitle (string title) { n.Title = title; return this; }
			public Builder SetContentText (string text) { n.Text = text; return this; }
			/// <summary>
			/// The icon is discarded; the built notification has none.
			/// </summary>
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetAutoCancel (bool autoCancel) { n.AutoCancel = autoCancel; return this; }
			public Builder SetContentIntent (Android.App.PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetCategory (string category) => this;
			public Builder SetOngoing (bool ongoing) => this;
			public Builder SetForegroundServiceBehavior (int behavior) => this;
			public Android.App.Notification Build () => n;
		}
	}
}

namespace Firebase.Messaging
{
	public class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage (IDictionary<string, string> data) { Data = data; }
		public IDictionary<string, string> Data { get; }
	}

	public abstract class FirebaseMessagingService : Android.App.Service
	{
		public const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

		public override Android.OS.IBinder OnBind (Intent intent) => null;
		public virtual void OnNewToken (string token) { }
		public virtual void OnMessageReceived (RemoteMessage message) { }

		/// A push message reaches the device: the app's messaging service handles it.
		public static void Deliver (IDictionary<string, string> data) => Run (s => s.OnMessageReceived (new RemoteMessage (data)));

		/// Firebase issues the device a new registration token.
		public static void NewToken (string token) => Run (s => s.OnNewToken (token));

		static void Run (Action<FirebaseMessagingService> work)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetTypes ())
				.First (t => typeof (FirebaseMessagingService).IsAssignableFrom (t) && !t.IsAbstract &&
					(Attribute.GetCustomAttribute (t, typeof (Android.App.IntentFilterAttribute)) as Android.App.IntentFilterAttribute)?.Actions.Contains (MessagingEvent) == true);
			var service = (FirebaseMessagingService) Activator.CreateInstance (type, true);
			service.OnCreate ();
			work (service);
			service.OnDestroy ();
		}
	}
}

namespace Xamarin.Android.Net
{
	/// .NET's handler; the hostname verifier hook is kept for the app to override.
	public class AndroidMessageHandler : System.Net.Http.HttpClientHandler
	{
		protected virtual Javax.Net.Ssl.IHostnameVerifier GetSSLHostnameVerifier (Javax.Net.Ssl.HttpsURLConnection connection) => null;
	}
}

namespace Javax.Net.Ssl
{
	public interface ISSLSession { }
	public interface IHostnameVerifier
	{
		bool Verify (string hostname, ISSLSession session);
	}
	public class HttpsURLConnection : Java.Lang.Object { }
}
