/*
 * Wraps a sports player profile with a flag for whether a matching account was found.
 */
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Model.Account
{
    public class PlayerResponse
    {
        public MELNOVIK.Model.Sports.PlayerProfile playerProfile { get; set; }
        public bool JalteriaAccountFound { get; set; }
    }

}
