// The console stand-in for the phone (the host of the app is an Android phone; this does Android's part).
//
//   dotnet run --project stubs/Device -- BRAND [--data DIR] [--position LAT,LON[,ACCURACY]] [--rooted] [--no-wifi]
//                                           [--settle SECONDS] [--property KEY=VALUE]...
//
// BRAND is Belvinia, Bald, Ramp or Landetia (their heads' Belvinia.Droid.MainActivity, ...), or the full name of an
// activity type. The phone launches the activity, prints the current page and reads commands, typed or piped,
// from standard input:
//   tap N          tap element N (button, row, item, link, switch, tab, menu, dialog button ...)
//   type N TEXT    type TEXT into entry N (then it completes)
//   pick N ITEM    choose ITEM (its text or its 1-based number) in picker N; a date, time or number for those
//   back           the back key
//   show           print the screen again
//   wait MS        let the app run for MS milliseconds, then print the screen
//   away MINUTES   the home key, and back to the app MINUTES later (not waited: the date-times the app stored in
//                  Application.Properties are moved back by that much)
//   quit           pause and stop the app, then exit (also at the end of the input)
//
// Settings of the device (the command line wins over the environment):
//   --data DIR            MELNOVIK_DEVICE_DATA      the app's data folder (default: MELNOVIK.Device/BRAND under the
//                                                   user's local application data)
//   --position LAT,LON    MELNOVIK_DEVICE_POSITION  where the GPS and network location providers put the phone
//                                                   (",ACCURACY" in metres optional; unset = location off)
//   --rooted              MELNOVIK_DEVICE_ROOTED=1  a rooted system image (Build.Tags "test-keys")
//   --no-wifi             MELNOVIK_DEVICE_WIFI=off  Wi-Fi turned off
//   --settle SECONDS      MELNOVIK_DEVICE_SETTLE    longest wait for the app to settle after a command (default 10)
//   --locale NAME         MELNOVIK_DEVICE_LOCALE    the phone's language and region (default en-US)
//   --property KEY=VALUE                            an entry written into the app's stored Application.Properties
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.StandIn;

namespace DeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string brand = null;
            double settle = double.TryParse(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_SETTLE"), NumberStyles.Float,
                CultureInfo.InvariantCulture, out var s) ? s : 10;
            bool dataGiven = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_DATA"));
            var properties = new Dictionary<string, object>();
            var locale = Environment.GetEnvironmentVariable("MELNOVIK_DEVICE_LOCALE") ?? "en-US";
            try {
                for (int i = 0; i < args.Length; i++) {
                    switch (args[i]) {
                        case "--data":
                            DeviceSettings.DataDirectory = Path.GetFullPath(Value(args, ref i));
                            dataGiven = true;
                            break;
                        case "--position":
                            DeviceSettings.SetPosition(Value(args, ref i));
                            break;
                        case "--rooted":
                            DeviceSettings.Rooted = true;
                            break;
                        case "--no-wifi":
                            DeviceSettings.WifiEnabled = false;
                            break;
                        case "--locale":
                            locale = Value(args, ref i);
                            break;
                        case "--property":
                            var kv = Value(args, ref i);
                            var eq = kv.IndexOf('=');
                            if (eq <= 0)
                                throw new FormatException("--property needs KEY=VALUE");
                            properties[kv.Substring(0, eq)] = kv.Substring(eq + 1);
                            break;
                        case "--settle":
                            settle = double.Parse(Value(args, ref i), CultureInfo.InvariantCulture);
                            break;
                        case "-h":
                        case "--help":
                            return Usage(null);
                        default:
                            if (args[i].StartsWith("-", StringComparison.Ordinal) || brand != null)
                                return Usage("unknown argument " + args[i]);
                            brand = args[i];
                            break;
                    }
                }
            } catch (FormatException e) {
                return Usage(e.Message);
            }
            if (brand == null)
                return Usage("no brand given");

            var typeName = Apps.ActivityTypeName(brand);
            var activityType = Apps.FindType(typeName);
            if (activityType == null) {
                Console.Error.WriteLine($"{brand}: activity {typeName} not found; the head that holds it is referenced "
                    + "in stubs/Device/Device.csproj when it builds.");
                return 2;
            }
            if (!dataGiven)
                DeviceSettings.DataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                    Environment.SpecialFolderOption.Create), "MELNOVIK.Device", brand);
            Directory.CreateDirectory(DeviceSettings.DataDirectory);
            if (properties.Count > 0)
                StoreProperties(properties);
            // The phone's language and region settings.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture =
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(locale);

            var phone = new Phone(Console.Out) { SettleTimeout = TimeSpan.FromSeconds(settle) };
            return phone.Run(activityType, Console.In);
        }

        /// <summary>Writes entries into the app's stored Application.Properties before it starts, as a test phone's
        /// shell can write an installed app's data.</summary>
        static void StoreProperties(Dictionary<string, object> properties)
        {
            var store = new Xamarin.Forms.Platform.Android.Deserializer();
            var current = store.DeserializePropertiesAsync().Result ?? new Dictionary<string, object>();
            foreach (var p in properties)
                current[p.Key] = p.Value;
            store.SerializePropertiesAsync(current).Wait();
        }

        static string Value(string[] args, ref int i)
        {
            if (i + 1 >= args.Length)
                throw new FormatException(args[i] + " needs a value");
            return args[++i];
        }

        static int Usage(string error)
        {
            if (error != null)
                Console.Error.WriteLine(error);
            Console.Error.WriteLine("usage: Device BRAND [--data DIR] [--position LAT,LON[,ACCURACY]] [--rooted] [--no-wifi] [--settle SECONDS] [--locale NAME] [--property KEY=VALUE]...");
            Console.Error.WriteLine("brands: " + string.Join(", ", Apps.Brands));
            return error == null ? 0 : 2;
        }
    }
}
