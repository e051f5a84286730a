/*
 * Stores configuration entries as raw strings keyed by name and converts them to string, int,
 * decimal, double or bool when read. The GetValue overloads fall back to the caller's default only
 * when the key is absent. A present value is parsed through StoreValue, so malformed text throws
 * instead of yielding the default.
 */
using System.Collections.Generic;
using System.Globalization;

namespace MELNOVIK.Configuration
{
    public class ConfigStore : Dictionary<string, StoreValue>
    {
        public new StoreValue this[string key]
        {
            get
            {
                try
                {
                    return base[key];
                }
                catch (KeyNotFoundException)
                {
                    // Raises a new exception that quotes the key, so a lookup of port reports "The
                    // key "port" was not present in the dictionary.". The caught exception is not
                    // attached.
                    throw new KeyNotFoundException("The key \"" + key + "\" was not present in the dictionary.");
                }
            }
        }

        public string GetValue(string key, string defaultValue)
        {
            StoreValue result;
            return !TryGetValue(key, out result) ? defaultValue : result.AsString;
        }

        public int GetValue(string key, int defaultValue)
        {
            StoreValue result;
            // A stored "8080" returns 8080. A stored "abc" makes int.Parse throw FormatException
            // instead of returning defaultValue.
            return !TryGetValue(key, out result) ? defaultValue : result.AsInt32;
        }

        public decimal GetValue(string key, decimal defaultValue)
        {
            StoreValue result;
            return !TryGetValue(key, out result) ? defaultValue : result.AsDecimal;
        }

        public double GetValue(string key, double defaultValue)
        {
            StoreValue result;
            return !TryGetValue(key, out result) ? defaultValue : result.AsDouble;
        }

        public bool GetValue(string key, bool defaultValue)
        {
            StoreValue result;
            return !TryGetValue(key, out result) ? defaultValue : result.AsBoolean;
        }
    }

    public class StoreValue
    {
        /// <summary>
        /// Text is kept unparsed and converted on every read, so a bad value only fails when a
        /// typed getter is used.
        /// </summary>
        private readonly string _value;

        public StoreValue(string value)
        {
            _value = value;
        }

        public string AsString
        {
            get
            {
                return _value;
            }
        }

        public int AsInt32
        {
            get
            {
                return int.Parse(_value, CultureInfo.InvariantCulture);
            }
        }

        public decimal AsDecimal
        {
            get
            {
                // Invariant culture fixes the separators regardless of machine settings, so
                // "1,234.5" parses to 1234.5.
                return decimal.Parse(_value, CultureInfo.InvariantCulture);
            }
        }

        public double AsDouble
        {
            get
            {
                return double.Parse(_value, CultureInfo.InvariantCulture);
            }
        }

        public bool AsBoolean
        {
            get
            {
                // bool.Parse is culture-independent and accepts only true or false in any letter
                // case, so "1" or "yes" throws.
                return bool.Parse(_value);
            }
        }

        public static implicit operator string(StoreValue v)
        {
            return v._value;
        }

        public override string ToString()
        {
            return _value;
        }
    }
}
