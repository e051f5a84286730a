/*
 * Bridges the GeoComply client's Java listener interfaces to .NET events. The listener derives
 * from Java.Lang.Object so that it can be handed to the Java client. Each forwarding callback
 * wraps its arguments in an immutable EventArgs type and raises an event, and does nothing when
 * there is no subscriber. The callback for disabled location services and the
 * cancellation-finished callback raise no event.
 */
using System;
using Com.Geocomply.Client;

namespace MELNOVIK.ValneRia.Droid
{

    /// <summary>
    /// One class implements five client listener interfaces, so a single instance can be registered
    /// for every kind of callback.
    /// </summary>
    public class GeoComplyListener : Java.Lang.Object,
                                     IGeoComplyClientListener,
                                     IGeoComplyClientDeviceConfigListener,
                                     IGeoComplyClientStopUpdatingListener,
                                     IGeoComplyClientIpChangeListener,
                                     IGeoComplyClientGeolocationCancellationListener
    {
        public event EventHandler<GeolocationAvailableEventArgs>? GeolocationAvailable;
        public event EventHandler<GeolocationFailedEventArgs>? GeolocationFailed;
        /// <summary>
        /// Raised by OnStopUpdating with the client's error and message, unlike the other callbacks
        /// that feed the geolocation task.
        /// </summary>
        public event EventHandler<GeoComplyClientStopUpdatingEventArgs>? StopUpdatingGeoComply;
        public event EventHandler<GeoComplyClientIpChangeSuccessEventArgs>? GeoComplyIpChangeSuccess;
        public event EventHandler<GeoComplyClientIpChangeFailureEventArgs>? GeoComplyIpChangeFailure;

        public void OnGeolocationAvailable(string data)
        {
            GeolocationAvailable?.Invoke(this, new GeolocationAvailableEventArgs(data));
        }

        public void OnGeolocationFailed(Error errorCode, string errorMessage)
        {
            GeolocationFailed?.Invoke(this, new GeolocationFailedEventArgs(errorCode, errorMessage));
        }

        /// <summary>
        /// Returns false for any set of reported location service types and raises no event.
        /// </summary>
        public bool OnLocationServicesDisabled(global::System.Collections.Generic.ICollection<IGeoComplyClient.LocationServiceType> p0)
        {
            return false;
        }

        public void OnStopUpdating(Error error, string message)
        {
            StopUpdatingGeoComply?.Invoke(this, new GeoComplyClientStopUpdatingEventArgs(error, message));
        }

        /// <summary>
        /// The error code and timestamp are passed through unchanged as an int and a long.
        /// </summary>
        public void OnMyIpFailure(int errorCode, string errorMessage, long timestamp)
        {
            GeoComplyIpChangeFailure?.Invoke(this, new GeoComplyClientIpChangeFailureEventArgs(errorCode, errorMessage, timestamp));
        }

        /// <summary>
        /// The IP string arrives unchanged in the Ip property of the event args.
        /// </summary>
        public void OnMyIpSuccess(string ip)
        {
            GeoComplyIpChangeSuccess?.Invoke(this, new GeoComplyClientIpChangeSuccessEventArgs(ip));
        }

        /// <summary>
        /// Only writes the message to the console. isCancelled is not used and no event is raised.
        /// </summary>
        public void OnGeolocationCancellationFinished(bool isCancelled, string message)
        {
            Console.WriteLine("Geolocation has cancelled with reason with message: " + message);
        }
    }

    /// <summary>
    /// Data holds the raw string from the client, and the Android service passes it unchanged into
    /// RequestLocationResp.
    /// </summary>
    public class GeolocationAvailableEventArgs : EventArgs
    {
        public GeolocationAvailableEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; }
    }

    /// <summary>
    /// Keeps the client's Error object whole. Consumers read its Code themselves.
    /// </summary>
    public class GeolocationFailedEventArgs : EventArgs
    {
        public GeolocationFailedEventArgs(Error errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public Error ErrorCode { get; }
        public string ErrorMessage { get; }
    }

    public class GeoComplyClientBluetoothEventArgs : EventArgs
    {
        public string Message { get; private set; }

        public GeoComplyClientBluetoothEventArgs(string message)
        {
            Message = message;
        }
    }

    public class GeoComplyClientStopUpdatingEventArgs : EventArgs
    {
        public GeoComplyClientStopUpdatingEventArgs(Error errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public Error ErrorCode { get; }
        public string ErrorMessage { get; }
    }

    /// <summary>
    /// Fields keep the primitive types the client reports, so no conversion happens here.
    /// </summary>
    public class GeoComplyClientIpChangeFailureEventArgs : EventArgs
    {
        public GeoComplyClientIpChangeFailureEventArgs(int errorCode, string errorMessage, long timestamp)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            Timestamp = timestamp;
        }

        public int ErrorCode { get; }
        public string ErrorMessage { get; }
        public long Timestamp { get; }
    }

    public class GeoComplyClientIpChangeSuccessEventArgs : EventArgs
    {
        public GeoComplyClientIpChangeSuccessEventArgs(String ip)
        {
            Ip = ip;
        }

        public string Ip { get; }
    }
}
