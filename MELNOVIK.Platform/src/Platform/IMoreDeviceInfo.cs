/*
 * Platform lookups that AppEvent uses for the device id and install date.
 */
namespace MELNOVIK.Platform
{
	public interface IMoreDeviceInfo
	{
		string GetDeviceId();
		string GetInstallationDate();
		void GetDeviceCountryState();
    }
}
