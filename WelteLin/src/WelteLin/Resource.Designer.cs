#pragma warning disable 1591

namespace WelteLin {
	
	
	/// <summary>
	/// Helper class that exposes all GUI variables.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("My.Android.Resources.ResourcesGenerator.tt", "17.0.0.0")]
	[global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
	public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
		
		public Resource() {
		}
	}
}
#pragma warning restore 1591
