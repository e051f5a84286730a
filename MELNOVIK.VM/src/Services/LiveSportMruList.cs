/*
 * Keeps each user's recently used live sports, at most ten, and stores them as a JSON array in the
 * application properties. The key is the upper-cased user name plus a fixed suffix. Load resets
 * the list for a user and must come before Save, which writes only once a user name is set. Put
 * keeps the order up to date, and Get reads the list newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
    public class LiveSportMruList
    {
        private const int Slots = 10;
        private const string Tag = "LiveSportMruList";

        private readonly ILogger _logger;
        private List<LiveSportMruItem> _items = new List<LiveSportMruItem>();
        private string _userName;

        public LiveSportMruList()
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
        }

        public void Load(string userName)
        {
            _items.Clear();
            _userName = null;

            // A null or empty name leaves the list empty and makes Save do nothing. A missing key
            // or bad JSON throws inside the try and is logged. The list stays empty, but the user
            // name stays set.
            if (!string.IsNullOrEmpty(userName))
            {
                _userName = userName.ToUpper();

                try
                {
                    var value = (string)Application.Current.Properties[_userName + ".LiveSportMru"];

                    _items.AddRange(JsonConvert.DeserializeObject<LiveSportMruItem[]>(value));

                    _logger.Info(Tag, "MRU list loaded");
                }
                catch (Exception ex)
                {
                            _logger.Error(Tag, "Error loading LiveSportMru");
                            _logger.Error(Tag, ex);
                }
            }
        }

        public void Save()
        {
            if (!string.IsNullOrEmpty(_userName))
            {
                try
                {
                    var message = JsonConvert.SerializeObject(_items.ToArray());

                    Application.Current.Properties[_userName + ".LiveSportMru"] = message;

                    _logger.Info(Tag, "MRU list saved");
                }
                catch (Exception ex)
                {
                            _logger.Error(Tag, "Error saving LiveSportMru");
                            _logger.Error(Tag, ex);
                }
            }
        }

        public IEnumerable<LiveSportMruItem> Get()
        {
            // Items are stored oldest first, so reversing yields the most recently put sport
            // first.
            return _items.Reverse<LiveSportMruItem>();
        }

        public LiveSportMruItem GetSport(int sportId)
        {
            return _items.FirstOrDefault(i => i.SportId == sportId);
        }

        public void Put(LiveSportMruItem item)
        {
            // An existing entry for the same sport is removed before appending, so the sport moves
            // to the newest end instead of being duplicated.
            var current = _items.FirstOrDefault(s => s.SportId == item.SportId);

            if (current != null)
            {
                _items.Remove(current);
            }

            _items.Add(item);

            // With ten items and a new sport the count reaches eleven, and index zero, the oldest,
            // is dropped.
            while (_items.Count > Slots)
            {
                _items.RemoveAt(0);
            }
        }
    }
}
