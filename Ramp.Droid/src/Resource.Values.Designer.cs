#pragma warning disable 1591
// Resource ids of this head's resources (Resources/), numbered as aapt numbers them.

namespace Ramp.Droid
{
	public partial class Resource
	{
		public partial class Drawable
		{
		}

		public partial class Id
		{
		}

		public partial class Mipmap
		{
			public const int ic_launcher = 0x7f020000;
		}

		public partial class String
		{
			public const int application_name = 0x7f030000;
		}

		public partial class Style
		{
			public const int MainTheme = 0x7f040000;
		}
	}
}
#pragma warning restore 1591
