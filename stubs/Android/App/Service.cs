// Stand-in for Android.App.Service: StartService/StartForegroundService create the named service once and call
// OnCreate and OnStartCommand; StopService calls OnDestroy and removes its foreground notification.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public bool Enabled { get; set; }
		public string Name { get; set; }
		public string Permission { get; set; }
		public Android.Content.PM.ForegroundService ForegroundServiceType { get; set; }
	}

	[Flags]
	public enum StartCommandFlags { None = 0 }
	public enum StartCommandResult { NotSticky = 2, Sticky = 1, RedeliverIntent = 3 }

	public abstract partial class Service : ContextWrapper
	{
		static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service> ();

		protected Service () { }
		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static IEnumerable<Service> Running { get { lock (running) return new List<Service> (running.Values); } }

		internal static ComponentName Start (Intent intent)
		{
			Service service;
			bool created = false;
			lock (running) {
				if (!running.TryGetValue (intent.Component, out service)) {
					running [intent.Component] = service = (Service) Activator.CreateInstance (intent.Component);
					created = true;
				}
			}
			if (created)
				service.OnCreate ();
			// The start id is always 1 here; Android gives each start request a new, increasing
			// id.
			service.OnStartCommand (intent, StartCommandFlags.None, 1);
			// A blank name comes back, where Android returns the started service's component.
			return new ComponentName ();
		}

		internal static bool Stop (Intent intent)
		{
			Service service;
			lock (running) {
				if (!running.Remove (intent.Component, out service))
					return false;
			}
			service.OnDestroy ();
			service.EndForeground ();
			return true;
		}

		public virtual void OnCreate () { }
		public virtual StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual void OnDestroy () { }
		public abstract Android.OS.IBinder OnBind (Intent intent);
		public void StopSelf () => Stop (new Intent (this, GetType ()));
	}
}

namespace Android.OS
{
	public interface IBinder { }
}

namespace Android.Content.PM
{
	[Flags]
	public enum ForegroundService { TypeLocation = 8 }
}
