// Stand-in for the Android SDK's Android.App namespace (Application, Activity and its lifecycle, ActivityAttribute,
// ApplicationAttribute, Dialog, AlertDialog, Instrumentation) (no Android SDK can be had here). Instrumentation is
// the framework's side: it creates the application and the activity and calls the lifecycle methods, as the system
// does on a phone. Shown dialogs are kept in one list (the window manager's), topmost last.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        static Application current;
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The application context of the process.</summary>
        public static Context Context
        {
            // When no application has been created yet, this stub makes a plain Application on
            // first access. On a device, Android creates the app's own application before any
            // activity code runs.
            get {
                if (current == null)
                    current = Instrumentation.NewApplication(typeof(Application));
                return current;
            }
        }

        internal static void SetCurrent(Application app) => current = app;

        public override Context ApplicationContext => this;

        public virtual void OnCreate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] list;
            lock (callbacks)
                list = callbacks.ToArray();
            foreach (var c in list)
                call(c);
        }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextWrapper
    {
        Window window;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application { get; private set; }

        public Intent Intent { get; set; }

        public Window Window => window ?? (window = new Window(this));

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        internal void Attach(Application application, Context baseContext)
        {
            Application = application;
            Attach(baseContext);
        }

        protected virtual void OnCreate(Bundle savedInstanceState) =>
            Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnRestart() { }

        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));

        /// <summary>Called before each touch or key is delivered to the activity.</summary>
        public virtual void OnUserInteraction() { }

        /// <summary>The back key: an activity with nothing to go back to finishes.</summary>
        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>
        /// This stub only sets the flag. On Android, finish also has the system pause, stop and
        /// destroy the activity, but here no lifecycle method follows unless Instrumentation is
        /// called.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;

        internal void PerformCreate(Bundle b) => OnCreate(b);
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
        }
    }

    /// <summary>The framework's side of the app: creates the application and activities and drives their lifecycle.</summary>
    public class Instrumentation : Java.Lang.Object
    {
        public static Application NewApplication(Type applicationType)
        {
            var app = (Application)Activator.CreateInstance(applicationType);
            app.Attach(new ContextImpl());
            Application.SetCurrent(app);
            app.OnCreate();
            return app;
        }

        /// <summary>Creates an activity of the given type, attached to the process's application.</summary>
        public Activity NewActivity(Type activityType)
        {
            var app = (Application)Application.Context;
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.Attach(app, new ContextImpl());
            return activity;
        }

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        public void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public void CallActivityOnRestart(Activity activity) => activity.PerformRestart();
        public void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool UsesCleartextTraffic { get; set; }
    }

    [Register("android/app/Dialog", DoNotGenerateAcw = true)]
    public class Dialog : Java.Lang.Object
    {
        static readonly List<Dialog> showing = new List<Dialog>();
        Window window;

        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public Window Window => window ?? (window = new Window(Context));
        public View ContentView { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;

        /// <summary>The dialogs on screen, topmost last.</summary>
        public static IReadOnlyList<Dialog> Showing
        {
            get {
                lock (showing)
                    return showing.ToArray();
            }
        }

        /// <summary>
        /// The feature id is ignored and the result is always true. Android returns whether the
        /// feature was turned on, and it throws once content has been set.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetContentView(View view) => ContentView = view;

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            lock (showing)
                showing.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (showing)
                showing.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The back key on a cancelable dialog.</summary>
        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    /// <summary>A dialog with a title, a message, a list of items, an optional text field and up to three buttons.</summary>
    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, (string text, EventHandler<DialogClickEventArgs> handler)> buttons =
            new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();
        EventHandler<DialogClickEventArgs> itemHandler;

        public AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public IReadOnlyList<string> Items { get; private set; } = Array.Empty<string>();
        public Android.Widget.EditText Input { get; private set; }

        public void SetTitle(string title) => Title = title;
        public void SetMessage(string message) => Message = message;
        /// <summary>
        /// Only an EditText is kept. Any other view leaves Input null and is dropped, unlike
        /// Android, which shows whatever view is set.
        /// </summary>
        public void SetView(View view) => Input = view as Android.Widget.EditText;

        public void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            Items = items ?? Array.Empty<string>();
            itemHandler = handler;
        }

        public void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            => buttons[which] = (text, handler);

        /// <summary>The buttons in screen order (neutral, negative, positive) with their texts.</summary>
        public IReadOnlyList<(DialogButtonType Which, string Text)> Buttons
        {
            get {
                var list = new List<(DialogButtonType, string)>();
                foreach (var which in new[] { DialogButtonType.Neutral, DialogButtonType.Negative, DialogButtonType.Positive })
                    if (buttons.TryGetValue(which, out var b))
                        list.Add((which, b.text));
                return list;
            }
        }

        /// <summary>A click on a list item (0-based).</summary>
        public void ClickItem(int index)
        {
            if (index < 0 || index >= Items.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            itemHandler?.Invoke(this, new DialogClickEventArgs(index));
            Dismiss();
        }

        /// <summary>A click on one of the buttons.</summary>
        public void ClickButton(DialogButtonType which)
        {
            if (!buttons.TryGetValue(which, out var b))
                throw new ArgumentException("The dialog has no such button: " + which);
            b.handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }
    }
}
