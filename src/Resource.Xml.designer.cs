#pragma warning disable 1591

namespace ZennoNor {
	public partial class Resource {
		
		public partial class Xml {
			
			// aapt resource value: 0x7f130000
			public const int image_share_filepaths = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int provider_paths = 2131951617;
			
			// aapt resource value: 0x7f130002
			public const int xamarin_essentials_fileprovider_file_paths = 2131951618;
			
			/// <summary>
			/// Runs once before any constant here is first read, so the resource ids can be
			/// corrected at run time before use.
			/// </summary>
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// Private constructor: this class only holds constants and is never instantiated.
			/// </summary>
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
