/*
 * Declares one device check that implementing classes must provide.
 */
namespace MELNOVIK.Controls
{
	public interface IDeviceInfo
	{		
		bool IsIphoneXDevice();
	}
}
