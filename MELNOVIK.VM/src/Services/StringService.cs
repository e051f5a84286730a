using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
   /// <summary>
   /// Localized text merged from the app's XAML resources and from server strings, with server
   /// values taking priority.
   /// </summary>
   public class StringService
   {
      private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

      public ResourceDictionary XamlStrings { get; set; }

      // Making sure it's never null in the app
      public string StringStoreEnvironment { get; set; } = string.Empty;

      public string this[string key]
      {
         get
         {
            string value;
            // A missing key returns the key itself, so a lookup never yields null; TryGetValue is
            // needed to detect a missing entry.
            return _strings.TryGetValue(key, out value) ? value : key;
         }
      }

      public bool TryGetValue(string key, out string value)
      {
         return _strings.TryGetValue(key, out value);
      }

      internal void SetStrings(Dictionary<string, string> dynamicStrings)
      {
         if (dynamicStrings == null)
            throw new ArgumentNullException(nameof(dynamicStrings));

         if (XamlStrings == null)
            throw new InvalidOperationException("StringService.XamlStrings must be set before calling SetStrings().");

         // Clear the current merged dictionary
         _strings.Clear();

         // Copy current entries from ResourceDictionary set in App.xaml (having changed newlines in values)
         foreach (var key in XamlStrings.Keys.ToArray())
         {
            if (XamlStrings[key] is string)
            {
               // Turns the two literal characters backslash and n into a real newline; the XAML
               // dictionary is rewritten too, so later calls find nothing more to replace.
               XamlStrings[key] = Regex.Replace((string)XamlStrings[key], @"\\n", Environment.NewLine);
               _strings[key] = (string)XamlStrings[key];
            }
         }

         // Copy dynamic values from GetStrings() call (having changed newlines in values)
         foreach (var key in dynamicStrings.Keys)
            _strings[key] = Regex.Replace(dynamicStrings[key], @"\\n", Environment.NewLine);

         // Update the ResourceDictionary with the newly merged ones so we can use either access method interchangeably
         foreach (var key in _strings.Keys)
         {
            if (XamlStrings.ContainsKey(key))
               XamlStrings[key] = _strings[key];
            else
               XamlStrings.Add(key, _strings[key]);
         }
      }
   }
}
