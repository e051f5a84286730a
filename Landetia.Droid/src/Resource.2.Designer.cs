#pragma warning disable 1591

namespace Landetia.Droid {
	
	
	/// <summary>
	///  Fake resource designer class to allow C# resources used in AXML files
	/// </summary>
	public partial class Resource {
		
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
