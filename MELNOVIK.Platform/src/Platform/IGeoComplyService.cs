using System;
using System.Threading.Tasks;
using MELNOVIK.ServiceModel.Account;

namespace MELNOVIK.Platform
{
    /// <summary>
    /// Lifecycle hooks follow app start, sleep and resume; the login result tells the caller
    /// whether the player's location session started.
    /// </summary>
    public interface IGeoComplyService
    {
        void AppStart();

        void AppSleep();

        void AppResume();

        Task<bool> PlayerLogin(LoginResp loginResp);

        void PlayerLogout();

        //This is the flag that helps to know the current location state of the player
        bool IsPlayerInValidLocation { get; set; }

        // Geo comply service will do its own update at periodic intervals to the server
        // In case if the player is in invalid location, we need to still wait for a valid 
        // location until the timeout specified to us
        Task<bool> FetchLocationForBetPlacement();

        // This event will be raised whenever the player's location is changed
        event EventHandler PlayerValidLocationChanged;
    }
}
