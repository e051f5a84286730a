/*
 * Keeps two static registries that map string keys to factory delegates, one for Xamarin.Forms
 * views and one for pages. A factory must be registered before the matching Create call; that call
 * runs the stored delegate and throws for an unknown key.
 */
using System;
using System.Collections.Generic;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Account;
using MELNOVIK.ViewModels.Settings;

using Xamarin.Forms;

namespace MELNOVIK.Services
{
    public static class ViewFactory
    {
        private static readonly Dictionary<string, Func<View>> _registeredViewFactories = new Dictionary<string, Func<View>>();
        private static readonly Dictionary<string, Func<Page>> _registeredPageFactories = new Dictionary<string, Func<Page>>();

        public static void RegisterViewFactory(string key, Func<View> factory)
        {
            // Registering a key again replaces the earlier factory; views and pages use separate
            // dictionaries, so one key can appear in both.
            _registeredViewFactories[key] = factory;
        }

        public static void RegisterPageFactory(string key, Func<Page> factory)
        {
            _registeredPageFactories[key] = factory;
        }

        public static View CreateView(string key)
        {
            if (_registeredViewFactories.TryGetValue(key, out var factory))
            {
                // The delegate runs on every call, so whether callers get a new instance each time
                // depends on the registered factory.
                return factory();
            }
            throw new Exception("No view factory registered for key " + key + ".");
        }

        public static Page CreatePage(string key)
        {
            if (_registeredPageFactories.TryGetValue(key, out var factory))
            {
                return factory();
            }
            throw new Exception("No page factory registered for key " + key + ".");
        }
    }
}
