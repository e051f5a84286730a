/*
 * Inherits the generated Android resource designer class so its resource IDs are reachable through
 * this library's namespace.
 */
namespace MELNOVIK.Ioc
{
    public class Resource : _Microsoft.Android.Resource.Designer.Resource{

    }
}
