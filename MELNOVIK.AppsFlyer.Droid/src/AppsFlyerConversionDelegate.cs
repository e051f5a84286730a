/*
 * Receives AppsFlyer attribution callbacks on Android. Failures and app-open attributions are only
 * written to the console. Conversion data is flattened to string pairs, serialized as JSON and
 * saved under the "appsflyerdata" preference. Both data callbacks write that same key, so
 * whichever runs last wins.
 */
using Android.Content;
using Com.Appsflyer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace MELNOVIK.AppsFlyer
{
    public class AppsFlyerConversionDelegate : Java.Lang.Object, IAppsFlyerConversionListener
    {
        private Context _context;

        public AppsFlyerConversionDelegate(Context context)
        {
            _context = context;
            Console.WriteLine("AppsFlyerConversionDelegate called");
        }

        public void OnAppOpenAttribution(IDictionary<string, string> p0)
        {
            Console.WriteLine("OnAppOpenAttribution = " + p0);
        }

        public void OnAttributionFailure(string p0)
        {
            Console.WriteLine("OnAttributionFailure = " + p0);
        }

        public void OnConversionDataFail(string p0)
        {
            //nothing
        }

        public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> p0)
        {
            var dict = new Dictionary<string, string>();

            foreach (KeyValuePair<string, Java.Lang.Object> entry in p0)
            {
                // Each value is converted with ToString. A null value stays null and serializes as
                // JSON null.
                dict.Add(entry.Key, entry.Value?.ToString());
            }
            string dictDataStr = JsonConvert.SerializeObject(dict);
            // Overwrites any attribution stored earlier, including data saved by
            // OnInstallConversionDataLoaded.
            Preferences.Set("appsflyerdata", dictDataStr);
        }

        public void OnInstallConversionDataLoaded(IDictionary<string, string> p0)
        {
            var dict = new Dictionary<string, string>();
            
            foreach (KeyValuePair<string, string> entry in p0)
            {
                dict.Add(entry.Key, entry.Value);
                Console.WriteLine(entry.Key + " = " + entry.Value);
            }
            string dictDataStr = JsonConvert.SerializeObject(dict);
            Preferences.Set("appsflyerdata", dictDataStr);
        }

        public void OnInstallConversionFailure(string p0)
        {
            Console.WriteLine("OnInstallConversionFailure = " + p0);
        }
    }
}
