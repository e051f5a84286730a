// Stand-in for the GeoComply Android SDK itself (the Java library com.geocomply.client behind the bindings of Com.Geocomply,
// which cannot be had here). It is the "Java side" of those bindings: loaded into the Android stand-in's
// JVM (Android.StandIn.JavaVM) when the binding assembly loads, as the binding would carry the .aar, and it answers
// only the calls that MELNOVIK.ValneRia (GeoComplyDroidService) makes. There is no GeoComply server and no verdict here: the client
// is created (getInstance), takes its licence, user, reason and custom fields and its listeners; a geolocation
// request takes a fix from the device's location service (the device settings' position) and answers, on the main
// thread and through the listener the app registered, with a packet that carries that position as JSON text
// {"Latitude":..,"Longitude":..}; whether the position is allowed is for the backend (GCC_DecryptAndValidate) to
// decide. The SDK's error callback (onGeolocationFailed) answers a request made with no licence, without the
// location permission, or with location services off, and a second request while one is running. The error codes
// are the stand-in's own (the SDK's table is not in the tree), chosen apart from the codes the app handles by
// number (600, 602, 603, 608, 612, 637). The IP-change service runs but sees no IP change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.StandIn;

namespace Com.Geocomply.Client.StandIn
{
    static class GeoComplySdk
    {
        /// <summary>Loads the SDK's classes when the binding assembly loads.</summary>
        [ModuleInitializer]
        internal static void Load()
        {
            JavaVM.LoadClass(GeoComplyClientClass.Instance);
            JavaVM.LoadClass(CustomFieldsClass.Instance);
            JavaVM.LoadClass(ErrorClass.Instance);
        }
    }

    /// <summary>com.geocomply.client.Error: the SDK's error constants (code and message).</summary>
    sealed class ErrorClass : JavaClass
    {
        public static readonly ErrorClass Instance = new ErrorClass();

        public const string InvalidLicenseFormat = "INVALID_LICENSE_FORMAT";
        public const string PermissionsNotGranted = "PERMISSIONS_NOT_GRANTED";
        public const string InProgress = "IN_PROGRESS";
        public const string LocationServicesDisabled = "LOCATION_SERVICES_DISABLED";

        static readonly Dictionary<string, (int Code, string Message)> constants = new Dictionary<string, (int, string)> {
            [InvalidLicenseFormat] = (606, "The licence is missing or not in a valid format."),
            [PermissionsNotGranted] = (613, "The app does not hold the location permission."),
            [InProgress] = (614, "A geolocation request is already in progress."),
            [LocationServicesDisabled] = (615, "Location services are turned off on the device."),
        };

        readonly Dictionary<string, IntPtr> handles = new Dictionary<string, IntPtr>();
        readonly Dictionary<IntPtr, string> names = new Dictionary<IntPtr, string>();

        ErrorClass() : base("com/geocomply/client/Error") { }

        /// <summary>The Java object of a constant (one per constant).</summary>
        public IntPtr Get(string name)
        {
            lock (handles) {
                if (!handles.TryGetValue(name, out var h)) {
                    h = JavaVM.NewObject();
                    handles[name] = h;
                    names[h] = name;
                }
                return h;
            }
        }

        string NameOf(IntPtr handle)
        {
            lock (handles)
                return names.TryGetValue(handle, out var n) ? n : null;
        }

        public static string MessageOf(string name) => constants[name].Message;

        public override bool InvokeStatic(string member, JavaArguments args, out object result)
        {
            result = null;
            if (member != "valueOf.(Ljava/lang/String;)Lcom/geocomply/client/Error;")
                return false;
            var name = args.String(0);
            if (name == null || !constants.ContainsKey(name))
                throw new Java.Lang.Exception("No enum constant com.geocomply.client.Error." + name);
            result = Get(name);
            return true;
        }

        public override bool Invoke(string member, IntPtr self, JavaArguments args, out object result)
        {
            result = null;
            var name = NameOf(self);
            if (name == null)
                return false;
            switch (member) {
                case "getCode.()I":
                    result = constants[name].Code;
                    return true;
                case "getMessage.()Ljava/lang/String;":
                    result = Android.Runtime.JNIEnv.NewString(constants[name].Message);
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>com.geocomply.client.CustomFields: the name/value pairs sent with the next request.</summary>
    sealed class CustomFieldsClass : JavaClass
    {
        public static readonly CustomFieldsClass Instance = new CustomFieldsClass();

        readonly Dictionary<IntPtr, Dictionary<string, string>> fields = new Dictionary<IntPtr, Dictionary<string, string>>();

        CustomFieldsClass() : base("com/geocomply/client/CustomFields") { }

        public IntPtr NewFields()
        {
            var h = JavaVM.NewObject();
            lock (fields)
                fields[h] = new Dictionary<string, string>();
            return h;
        }

        public IReadOnlyDictionary<string, string> Of(IntPtr handle)
        {
            lock (fields)
                return fields.TryGetValue(handle, out var d) ? new Dictionary<string, string>(d) : new Dictionary<string, string>();
        }

        public override bool Invoke(string member, IntPtr self, JavaArguments args, out object result)
        {
            result = null;
            if (member != "put.(Ljava/lang/String;Ljava/lang/String;)V")
                return false;
            lock (fields) {
                if (!fields.TryGetValue(self, out var d))
                    return false;
                d[args.String(0) ?? ""] = args.String(1);
            }
            return true;
        }
    }

    /// <summary>com.geocomply.client.GeoComplyClient: one client per process.</summary>
    sealed class GeoComplyClientClass : JavaClass
    {
        public static readonly GeoComplyClientClass Instance = new GeoComplyClientClass();

        /// <summary>How long taking a fix and building the packet takes.</summary>
        const long FixTimeMs = 200;

        readonly object gate = new object();
        IntPtr client;
        Context context;
        IntPtr customFields;
        IntPtr eventListener, deviceConfigListener, reasonCode;
        string license, userId, geolocationReason;
        bool myIpServiceRunning;
        Action pending;
        Handler main;

        GeoComplyClientClass() : base("com/geocomply/client/GeoComplyClient") { }

        public override bool InvokeStatic(string member, JavaArguments args, out object result)
        {
            result = null;
            if (member != "getInstance.(Landroid/content/Context;)Lcom/geocomply/client/GeoComplyClient;")
                return false;
            lock (gate) {
                if (client == IntPtr.Zero) {
                    context = (args.Peer(0) as Context)?.ApplicationContext ?? Android.App.Application.Context;
                    client = JavaVM.NewObject();
                    customFields = CustomFieldsClass.Instance.NewFields();
                    main = new Handler(Looper.MainLooper);
                }
                result = client;
            }
            return true;
        }

        public override bool Invoke(string member, IntPtr self, JavaArguments args, out object result)
        {
            result = null;
            lock (gate) {
                if (self == IntPtr.Zero || self != client)
                    return false;
                switch (member) {
                    case "setEventListener.(Lcom/geocomply/client/GeoComplyClientListener;)V":
                        eventListener = args.Handle(0);
                        return true;
                    case "getEventListener.()Lcom/geocomply/client/GeoComplyClientListener;":
                        result = eventListener;
                        return true;
                    case "setDeviceConfigEventListener.(Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;)V":
                        deviceConfigListener = args.Handle(0);
                        return true;
                    case "getDeviceConfigEventListener.()Lcom/geocomply/client/GeoComplyClientDeviceConfigListener;":
                        result = deviceConfigListener;
                        return true;
                    case "setUserId.(Ljava/lang/String;)V":
                        userId = args.String(0);
                        return true;
                    case "getUserId.()Ljava/lang/String;":
                        result = Android.Runtime.JNIEnv.NewString(userId);
                        return true;
                    case "setGeolocationReason.(Ljava/lang/String;)V":
                        geolocationReason = args.String(0);
                        return true;
                    case "getGeolocationReason.()Ljava/lang/String;":
                        result = Android.Runtime.JNIEnv.NewString(geolocationReason);
                        return true;
                    case "setReasonCode.(Lcom/geocomply/client/ReasonCode;)V":
                        reasonCode = args.Handle(0);
                        return true;
                    case "getReasonCode.()Lcom/geocomply/client/ReasonCode;":
                        result = reasonCode;
                        return true;
                    case "getCustomFields.()Lcom/geocomply/client/CustomFields;":
                        result = customFields;
                        return true;
                    case "setLicense.(Ljava/lang/String;)V":
                        license = args.String(0);
                        return true;
                    case "isMyIpServiceRunning.()Z":
                        result = myIpServiceRunning;
                        return true;
                    case "startMyIpService.(Lcom/geocomply/client/GeoComplyClientIpChangeListener;)V":
                        myIpServiceRunning = true;
                        return true;
                    case "stopMyIpService.()V":
                        myIpServiceRunning = false;
                        return true;
                    case "ackMyIpSuccess.()V":
                        return true;
                    case "isGeolocationInProgress.()Z":
                        result = pending != null;
                        return true;
                    case "requestGeolocation.()V":
                    case "requestGeolocation.(I)V":
                        RequestGeolocation();
                        return true;
                    case "cancelCurrentGeolocation.(Lcom/geocomply/client/CancelReason;Ljava/lang/String;Lcom/geocomply/client/GeoComplyClientGeolocationCancellationListener;)V":
                        Cancel(args.String(1), args.Handle(2));
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>Starts a request (under the lock): the answer comes on the main thread after the fix time.</summary>
        void RequestGeolocation()
        {
            var listener = eventListener;
            if (pending != null) {
                main.Post(() => Fail(listener, ErrorClass.InProgress));
                return;
            }
            Action answer = null;
            answer = () => {
                lock (gate) {
                    if (pending != answer)
                        return; // cancelled
                    pending = null;
                    listener = eventListener;
                }
                Answer(listener);
            };
            pending = answer;
            main.PostDelayed(answer, FixTimeMs);
        }

        /// <summary>The result of a request: the packet with the fix, or the error callback.</summary>
        void Answer(IntPtr listener)
        {
            string error = null;
            Location fix = null;
            if (string.IsNullOrEmpty(license))
                error = ErrorClass.InvalidLicenseFormat;
            else if (context.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted)
                error = ErrorClass.PermissionsNotGranted;
            else {
                var locationManager = (LocationManager)context.GetSystemService(Context.LocationService);
                fix = locationManager.GetLastKnownLocation(LocationManager.GpsProvider)
                    ?? locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
                if (fix == null)
                    error = ErrorClass.LocationServicesDisabled;
            }
            if (error != null) {
                Fail(listener, error);
                return;
            }
            var packet = string.Format(CultureInfo.InvariantCulture, "{{\"Latitude\":{0:R},\"Longitude\":{1:R}}}", fix.Latitude, fix.Longitude);
            if (listener != IntPtr.Zero)
                JavaVM.CallMethod(listener, "onGeolocationAvailable", "(Ljava/lang/String;)V", packet);
        }

        static void Fail(IntPtr listener, string error)
        {
            if (listener != IntPtr.Zero)
                JavaVM.CallMethod(listener, "onGeolocationFailed", "(Lcom/geocomply/client/Error;Ljava/lang/String;)V",
                    ErrorClass.Instance.Get(error), ErrorClass.MessageOf(error));
        }

        /// <summary>Cancels the running request (under the lock); the cancellation listener hears that it finished.</summary>
        void Cancel(string detail, IntPtr cancellationListener)
        {
            bool cancelled = pending != null;
            if (cancelled)
                main.RemoveCallbacks(pending);
            pending = null;
            if (cancellationListener != IntPtr.Zero)
                main.Post(() => JavaVM.CallMethod(cancellationListener, "onGeolocationCancellationFinished", "(ZLjava/lang/String;)V",
                    cancelled, detail ?? ""));
        }
    }
}
