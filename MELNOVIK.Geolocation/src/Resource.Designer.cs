#pragma warning disable 1591

namespace MELNOVIK.Geolocation
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.5.0.1")]
	[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource ()
		{
		}
	}
}
#pragma warning restore 1591
