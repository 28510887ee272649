// Stand-in for AndroidX Fragment, Lifecycle, ViewPager2 and Material Tabs: fragments run their lifecycle inside
// the activity that shows them; a pager shows the adapter's fragment for the selected tab.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Lifecycle
{
	public class Lifecycle : Java.Lang.Object { }
}

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity
	{
		internal readonly List<Fragment> Fragments = new List<Fragment> ();
		/// <summary>
		/// Each read builds a new FragmentManager over the current content view, unlike AndroidX,
		/// where an activity keeps one manager for its whole life.
		/// </summary>
		public FragmentManager SupportFragmentManager => new FragmentManager (this, ContentView);
		internal bool Resumed { get; private set; }
		protected override void OnResume () { base.OnResume (); Resumed = true; foreach (var f in Fragments.ToArray ()) f.OnResume (); }
		protected override void OnPause () { Resumed = false; foreach (var f in Fragments.ToArray ()) f.OnPause (); base.OnPause (); }
		protected override void OnDestroy () { foreach (var f in Fragments.ToArray ()) f.OnDestroy (); Fragments.Clear (); base.OnDestroy (); }
	}

	public class Fragment : Java.Lang.Object
	{
		public Context Context => Activity;
		public FragmentActivity Activity { get; private set; }
		public View View { get; private set; }
		public FragmentManager ChildFragmentManager => new FragmentManager (Activity, View);
		public void StartActivity (Intent intent) => Activity.StartActivity (intent);

		/// Runs the fragment's creation in the order the system does, and resumes it at once when its activity already is.
		internal View Attach (FragmentActivity activity, ViewGroup container)
		{
			Activity = activity;
			activity.Fragments.Add (this);
			// Creation here always passes a null saved state and goes from view creation straight
			// to resume with no start step; AndroidX hands back the saved state after a recreation
			// and calls onStart before onResume.
			OnCreate (null);
			View = OnCreateView (Android.Views.LayoutInflater.From (activity), container, null);
			if (View != null)
				OnViewCreated (View, null);
			if (activity.Resumed)
				OnResume ();
			return View;
		}

		internal void Detach ()
		{
			OnPause ();
			OnDestroy ();
			Activity.Fragments.Remove (this);
		}

		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnDestroy () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
	}

	/// Holds the fragment a layout's &lt;fragment android:name="…"&gt; element names, created when first looked up.
	public class FragmentContainerView : global::Android.Widget.FrameLayout
	{
		public FragmentContainerView (Context context) : base (context) { }
		public string Name { get; set; }
		internal Fragment Fragment { get; set; }
	}

	public class FragmentManager : Java.Lang.Object
	{
		internal readonly FragmentActivity activity;
		readonly View root;
		internal FragmentManager (FragmentActivity activity, View root) { this.activity = activity; this.root = root; }

		public Fragment FindFragmentById (int id)
		{
			if (root?.FindViewById (id) is not FragmentContainerView container || container.Name == null)
				return null;
			if (container.Fragment == null) {
				var type = Java.Interop.JavaSide.FindType (container.Name.Replace ('.', '/'))
					?? throw new InvalidOperationException ("No fragment class " + container.Name);
				container.Fragment = (Fragment) Activator.CreateInstance (type);
				var view = container.Fragment.Attach (activity, container);
				if (view != null)
					container.AddView (view);
			}
			return container.Fragment;
		}
	}
}

namespace AndroidX.ViewPager2.Adapter
{
	public abstract class FragmentStateAdapter : Java.Lang.Object
	{
		protected FragmentStateAdapter (AndroidX.Fragment.App.FragmentManager fragmentManager, AndroidX.Lifecycle.Lifecycle lifecycle) { Activity = fragmentManager.activity; }
		protected FragmentStateAdapter (AndroidX.Fragment.App.Fragment fragment) { Activity = fragment.Activity; }
		protected FragmentStateAdapter (AndroidX.Fragment.App.FragmentActivity fragmentActivity) { Activity = fragmentActivity; }
		internal AndroidX.Fragment.App.FragmentActivity Activity { get; }
		public abstract AndroidX.Fragment.App.Fragment CreateFragment (int position);
		public abstract int ItemCount { get; }
	}
}

namespace AndroidX.ViewPager2.Widget
{
	[Android.Runtime.Register ("androidx/viewpager2/widget/ViewPager2")]
	public class ViewPager2 : global::Android.Widget.FrameLayout
	{
		public ViewPager2 (Context context) : base (context) { }
		AndroidX.ViewPager2.Adapter.FragmentStateAdapter adapter;
		AndroidX.Fragment.App.Fragment shown;
		int current = -1;
		public bool UserInputEnabled { get; set; } = true;

		public AndroidX.ViewPager2.Adapter.FragmentStateAdapter Adapter {
			get => adapter;
			set { adapter = value; current = -1; CurrentItem = 0; }
		}

		public int CurrentItem {
			get => current;
			set {
				// An out-of-range page is ignored here, while ViewPager2 clamps the value to the
				// first or last page.
				if (value == current || adapter == null || value < 0 || value >= adapter.ItemCount)
					return;
				current = value;
				shown?.Detach ();
				RemoveAllViews ();
				// Each page change detaches the old fragment and asks the adapter for a new one,
				// whereas FragmentStateAdapter keeps the fragments it made and reuses them.
				shown = adapter.CreateFragment (value);
				var view = shown.Attach (adapter.Activity, this);
				if (view != null)
					AddView (view);
			}
		}
	}
}

namespace Google.Android.Material.Tabs
{
	[global::Android.Runtime.Register ("com/google/android/material/tabs/TabLayout")]
	public class TabLayout : global::Android.Widget.LinearLayout
	{
		public TabLayout (Context context) : base (context) { }

		public class Tab : Java.Lang.Object
		{
			internal global::Android.Widget.Button View { get; set; }
			public Tab SetText (string text) { View.Text = text; return this; }
		}
	}

	public class TabLayoutMediator : Java.Lang.Object
	{
		readonly TabLayout tabLayout;
		readonly AndroidX.ViewPager2.Widget.ViewPager2 viewPager;
		readonly ITabConfigurationStrategy strategy;

		public TabLayoutMediator (TabLayout tabLayout, AndroidX.ViewPager2.Widget.ViewPager2 viewPager, ITabConfigurationStrategy strategy)
		{
			this.tabLayout = tabLayout;
			this.viewPager = viewPager;
			this.strategy = strategy;
		}

		/// Makes one tab per adapter page, each a button that selects its page.
		public void Attach ()
		{
			tabLayout.RemoveAllViews ();
			// With no adapter set this fails with a NullReferenceException, where
			// TabLayoutMediator throws IllegalStateException; this mediator also does not follow
			// page changes to select the matching tab.
			for (int i = 0; i < viewPager.Adapter.ItemCount; i++) {
				int position = i;
				var button = new global::Android.Widget.Button (tabLayout.Context);
				button.Click += (s, e) => viewPager.CurrentItem = position;
				tabLayout.AddView (button);
				strategy.OnConfigureTab (new TabLayout.Tab { View = button }, i);
			}
		}

		public interface ITabConfigurationStrategy
		{
			void OnConfigureTab (TabLayout.Tab tab, int position);
		}
	}
}
