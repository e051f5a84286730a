/*
 * Contract for a location source that callers start, stop, pause and resume, reporting state
 * changes both through StateChanged and through an awaitable wait. It is also asked for positions,
 * told how each was validated, and asked what to do with invalid ones.
 */
using System;
using System.Threading.Tasks;
using MELNOVIK.Geoloc;
using MELNOVIK.Model.Geolocation;

namespace MELNOVIK.Geolocation
{
    public interface ILocationProvider
    {
        event EventHandler<LocationProviderStateChangeEventArgs> StateChanged;

        LocationProviderState State { get; }
        BoundaryResult BoundaryResult { get; }

        int? PlayerSessionID { get; set; }

        void Start();

        void Stop();

        void Pause();

        void Resume();

        void SetUserLocationPrefs(UserLocationPrefs value);

        /// <summary>
        /// Takes the state the caller last saw, pairing it with State or StateChanged.
        /// </summary>
        Task<LocationProviderState> WaitForStateChange(LocationProviderState oldState);

        Task<PositionRequiredResponse> PositionRequired();

        void PositionValidated(Position position, PositionValidation validation);

        /// <summary>
        /// Unlike PositionValidated, the provider answers with the action to take.
        /// </summary>
        InvalidPositionAction InvalidPosition(Position position, PositionValidation validation);

        void RequestState();
    }
}
