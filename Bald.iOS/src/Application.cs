using Foundation;
using UIKit;

namespace Bald.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            // The delegate name must match the Register attribute on AppDelegate, or iOS cannot
            // find the delegate class.
            UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
