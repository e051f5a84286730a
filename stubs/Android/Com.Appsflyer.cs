// Stand-in for the AppsFlyer Android SDK binding (AppsFlyerXamarinBinding: Com.Appsflyer.AppsFlyerLib,
// IAppsFlyerConversionListener), which is not served. There is no AppsFlyer server here: the library keeps the
// events it is asked to send, in order, and no conversion data ever arrives for the registered listener.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Com.Appsflyer
{
    [Register("com/appsflyer/AppsFlyerConversionListener", DoNotGenerateAcw = true)]
    public interface IAppsFlyerConversionListener : IJavaObject
    {
        void OnAppOpenAttribution(IDictionary<string, string> p0);
        void OnAttributionFailure(string p0);
        void OnConversionDataFail(string p0);
        void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> p0);
    }

    [Register("com/appsflyer/AppsFlyerLib", DoNotGenerateAcw = true)]
    public class AppsFlyerLib : Java.Lang.Object
    {
        readonly List<(string Name, IDictionary<string, string> Values)> events = new List<(string, IDictionary<string, string>)>();

        AppsFlyerLib() { }

        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();

        public bool DebugLog { get; private set; }
        public string DevKey { get; private set; }
        public string CustomerUserId { get; private set; }
        public IAppsFlyerConversionListener ConversionListener { get; private set; }

        /// <summary>The in-app events logged so far, with their values as text.</summary>
        public IReadOnlyList<(string Name, IDictionary<string, string> Values)> Events
        {
            get {
                lock (events)
                    return events.ToArray();
            }
        }

        public void SetDebugLog(bool enabled) => DebugLog = enabled;

        public void Start(Android.App.Application application, string devKey) => DevKey = devKey;

        public void RegisterConversionListener(Context context, IAppsFlyerConversionListener listener) => ConversionListener = listener;

        public void SetCustomerUserId(string id) => CustomerUserId = id;

        public void LogEvent(Context context, string eventName, IDictionary<string, Java.Lang.Object> eventValues)
        {
            if (eventName == null)
                throw new ArgumentNullException(nameof(eventName));
            var values = new Dictionary<string, string>();
            if (eventValues != null)
                foreach (var kv in eventValues)
                    values[kv.Key] = kv.Value?.ToString();
            lock (events)
                events.Add((eventName, values));
        }
    }
}
