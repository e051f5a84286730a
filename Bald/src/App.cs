/*
 * Configures the app at startup: sets the container's StringService to a fixed environment name,
 * merges the Theme resources, then resolves MainPage from SimpleIoc.
 */
namespace Bald
{
	using GalaSoft.MvvmLight.Ioc;
	using MELNOVIK.Services;
	using MELNOVIK.Views;
	using Xamarin.Forms;

	public class App
		: MELNOVIK.App
	{
		#region Constants
		/// <summary>
		/// Environment name given to the shared StringService instance.
		/// </summary>
		private const string StringStoreEnvironment = "Mobile_Bald";
		#endregion

		public App()
		{
			SimpleIoc.Default.GetInstance<StringService>().StringStoreEnvironment = StringStoreEnvironment;
			this.Resources.MergedDictionaries.Add(new Theme());
			this.MainPage = SimpleIoc.Default.GetInstance<MainPage>();
		}
	}
}
