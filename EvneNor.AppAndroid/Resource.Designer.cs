#pragma warning disable 1591

namespace EvneNor.AppAndroid {
	
	
	/// <summary>Helper classes for accessing Android application resources (R.*)</summary>
	public partial class Resource {
		
		/// <summary>Helper classes for accessing Android application resource attributes (R.attr.*)</summary>
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		/// <summary>Helper classes for accessing Android application boolean resources (R.bool.*)</summary>
		public class Boolean {
			
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			public const int mtrl_btn_textappearance_all_caps = 2130968578;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
	}
}
#pragma warning restore 1591
