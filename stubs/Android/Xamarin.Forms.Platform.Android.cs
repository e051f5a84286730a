// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android.dll: Xamarin.Forms.Forms,
// FormsAppCompatActivity, ResourceManager, Platform, IVisualElementRenderer), whose real build needs the Android
// SDK. Forms.Init puts Xamarin.Forms' platform services in place (AndroidPlatformServices and the rest, in
// Xamarin.Forms.Platform.Android.Services.cs); LoadApplication makes the app current and the activity's lifecycle
// sends its start, sleep and resume, as the real activity does. There are no native views (but a web view's, in
// Xamarin.Forms.Platform.Android.WebViewRenderer.cs): the Platform shows
// pages by sending them Appearing/Disappearing as they come on and off screen, turns DisplayAlert, action sheets
// and prompts into AlertDialogs, and takes the back key; what is on screen is read from the pages themselves
// (the device stand-in, stubs/Device, prints it).
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;
using AActivity = global::Android.App.Activity;
using AAlertDialog = global::Android.App.AlertDialog;
using ABundle = global::Android.OS.Bundle;
using AContext = global::Android.Content.Context;
using ADialogButtonType = global::Android.App.DialogButtonType;
using ALooper = global::Android.OS.Looper;
using AMessageQueue = global::Android.OS.MessageQueue;

namespace Xamarin.Forms
{
    /// <summary>Xamarin.Forms' Android start-up.</summary>
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static AContext Context { get; private set; }

        public static void Init(AContext activity, ABundle bundle)
        {
            Context = activity ?? throw new ArgumentNullException(nameof(activity));
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices(activity);
            Device.Info = new Platform.Android.AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.ResourcesProvider>();
            DependencyService.Register<IDeserializer, Platform.Android.Deserializer>();
            Registrar.RegisterAll(Array.Empty<Type>());
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>Where the app's generated Android resource classes are (set by the head before LoadApplication).</summary>
    public static class ResourceManager
    {
        public static Type DrawableClass { get; set; }
        public static Type ResourceClass { get; set; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
    }

    /// <summary>The native view of a Xamarin.Forms element (a view group holding the element).</summary>
    public class DefaultRenderer : global::Android.Views.ViewGroup, IVisualElementRenderer
    {
        public DefaultRenderer(AContext context, VisualElement element) : base(context) { Element = element; }

        public VisualElement Element { get; }

        public global::Android.Views.View View => this;
    }

    /// <summary>The activity that shows a Xamarin.Forms application.</summary>
    public class FormsAppCompatActivity : AActivity
    {
        enum State { None, Create, Start, Restart, Resume, Pause, Stop, Destroy }

        Xamarin.Forms.Application application;
        State previousState = State.None, currentState = State.None;

        /// <summary>What this activity shows (stand-in: the device reads the screen through it).</summary>
        public Platform Platform { get; private set; }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before LoadApplication.");
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            Platform?.Dispose();
            Platform = new Platform(this, application);
        }

        protected override void OnCreate(ABundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetState(State.Create);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SetState(State.Start);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            SetState(State.Restart);
        }

        protected override void OnResume()
        {
            base.OnResume();
            SetState(State.Resume);
        }

        protected override void OnPause()
        {
            base.OnPause();
            SetState(State.Pause);
        }

        protected override void OnStop()
        {
            base.OnStop();
            SetState(State.Stop);
        }

        protected override void OnDestroy()
        {
            Platform?.Dispose();
            base.OnDestroy();
            SetState(State.Destroy);
        }

        public override void OnBackPressed()
        {
            if (Platform != null && Platform.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        void SetState(State state)
        {
            previousState = currentState;
            currentState = state;
            if (application == null)
                return;
            if (previousState == State.Create && currentState == State.Start)
                application.SendStart();
            else if (previousState == State.Stop && currentState == State.Restart)
                application.SendResume();
            else if (previousState == State.Pause && currentState == State.Stop)
                application.SendSleep();
        }
    }

    /// <summary>The Xamarin.Forms side of an activity: the pages on screen, their dialogs and the back key.</summary>
    public class Platform : AMessageQueue.IIdleHandler, IDisposable
    {
        readonly AActivity activity;
        readonly Application application;
        List<Page> shown = new List<Page>();
        int busy;
        bool disposed;

        internal Platform(AActivity activity, Application application)
        {
            this.activity = activity;
            this.application = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlertRequested);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, OnActionSheetRequested);
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, OnPromptRequested);
            MessagingCenter.Subscribe<Page, bool>(this, Page.BusySetSignalName, (page, isBusy) => busy = Math.Max(0, busy + (isBusy ? 1 : -1)));
            ALooper.MainLooper.Queue.AddIdleHandler(this);
        }

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, AContext context)
        {
            EnableTree(element);
            return new DefaultRenderer(context, element);
        }

        /// <summary>What creating the renderers of an element and its children does to them: they are platform-enabled
        /// (pages then send what they held back, such as alerts, and layouts lay out); a web view gets its renderer.</summary>
        static void EnableTree(Element element)
        {
            if (element is VisualElement ve && !ve.IsPlatformEnabled)
                ve.IsPlatformEnabled = true;
            if (element is WebView web)
                WebViewRenderer.Of(web);
            foreach (var child in ((IElementController)element).LogicalChildren)
                EnableTree(child);
        }

        public Application Application => application;

        /// <summary>The native renderer of an element that has one of its own (a web view), else null.</summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element) => element is WebView web ? WebViewRenderer.Find(web) : null;

        /// <summary>A page has said it is busy (the action bar's progress indicator).</summary>
        public bool IsBusy => busy > 0;

        public IReadOnlyList<Page> ModalStack => application.MainPage?.Navigation.ModalStack ?? (IReadOnlyList<Page>)Array.Empty<Page>();

        /// <summary>The page filling the screen: the topmost modal page, else the main page.</summary>
        public Page TopPage => ModalStack.Count > 0 ? ModalStack[ModalStack.Count - 1] : application.MainPage;

        /// <summary>The pages on screen under <paramref name="root"/>, outermost first: a navigation page and its
        /// current page, a tabbed page and its selected tab, a flyout page with its flyout and detail.</summary>
        public static IReadOnlyList<Page> PagesShown(Page root)
        {
            var list = new List<Page>();
            void Add(Page p)
            {
                if (p == null)
                    return;
                list.Add(p);
                switch (p) {
                    case FlyoutPage f:
                        Add(f.Flyout);
                        Add(f.Detail);
                        break;
                    case NavigationPage n:
                        Add(n.CurrentPage);
                        break;
                    case IPageContainer<Page> c:
                        Add(c.CurrentPage);
                        break;
                }
            }
            Add(root);
            return list;
        }

        bool AMessageQueue.IIdleHandler.QueueIdle()
        {
            if (disposed)
                return false;
            SyncShownPages();
            return true;
        }

        /// <summary>Gives the main page, the modal pages and their views renderers (platform-enabled: the activity
        /// holds the main page's renderer and each modal page gets one when pushed), then sends Disappearing to the
        /// pages that went off screen and Appearing to those that came on.</summary>
        public void SyncShownPages()
        {
            for (int pass = 0; pass < 10; pass++) {
                if (application.MainPage != null)
                    EnableTree(application.MainPage);
                foreach (var modal in ModalStack.ToList())
                    EnableTree(modal);
                var now = PagesShown(TopPage).ToList();
                if (now.SequenceEqual(shown))
                    return;
                var before = shown;
                shown = now;
                foreach (var p in Enumerable.Reverse(before))
                    if (!now.Contains(p))
                        p.SendDisappearing();
                foreach (var p in now)
                    if (!before.Contains(p))
                        p.SendAppearing();
            }
        }

        /// <summary>The back key: the topmost modal page handles it or is popped; else an open flyout closes; else the
        /// main page handles it. False when nothing took it (the activity then finishes).</summary>
        public bool SendBackButtonPressed()
        {
            var modals = ModalStack;
            if (modals.Count > 0) {
                if (!modals[modals.Count - 1].SendBackButtonPressed())
                    application.MainPage.Navigation.PopModalAsync();
                return true;
            }
            // An open flyout (the drawer) closes on the back key.
            foreach (var page in PagesShown(application.MainPage))
                if (page is FlyoutPage flyout && flyout.IsPresented && flyout.CanChangeIsPresented) {
                    flyout.IsPresented = false;
                    return true;
                }
            return application.MainPage != null && application.MainPage.SendBackButtonPressed();
        }

        bool IsOurs(Page page)
        {
            Element e = page;
            while (e.Parent != null)
                e = e.Parent;
            return !(e is Application) || e == application;
        }

        void OnAlertRequested(Page sender, AlertArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var dialog = new AAlertDialog(activity);
            dialog.SetTitle(arguments.Title);
            dialog.SetMessage(arguments.Message);
            if (arguments.Accept != null)
                dialog.SetButton(ADialogButtonType.Positive, arguments.Accept, (o, e) => arguments.SetResult(true));
            dialog.SetButton(ADialogButtonType.Negative, arguments.Cancel, (o, e) => arguments.SetResult(false));
            dialog.CancelEvent += (o, e) => arguments.SetResult(false);
            dialog.Show();
        }

        void OnActionSheetRequested(Page sender, ActionSheetArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var dialog = new AAlertDialog(activity);
            dialog.SetTitle(arguments.Title);
            var items = (arguments.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null).ToArray();
            dialog.SetItems(items, (o, e) => arguments.SetResult(items[e.Which]));
            if (arguments.Cancel != null)
                dialog.SetButton(ADialogButtonType.Negative, arguments.Cancel, (o, e) => arguments.SetResult(arguments.Cancel));
            if (arguments.Destruction != null)
                dialog.SetButton(ADialogButtonType.Positive, arguments.Destruction, (o, e) => arguments.SetResult(arguments.Destruction));
            dialog.CancelEvent += (o, e) => arguments.SetResult(arguments.Cancel);
            dialog.Show();
        }

        void OnPromptRequested(Page sender, PromptArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var dialog = new AAlertDialog(activity);
            dialog.SetTitle(arguments.Title);
            dialog.SetMessage(arguments.Message);
            var input = new global::Android.Widget.EditText(activity) { Hint = arguments.Placeholder, Text = arguments.InitialValue ?? "" };
            dialog.SetView(input);
            dialog.SetButton(ADialogButtonType.Positive, arguments.Accept, (o, e) => arguments.SetResult(input.Text));
            dialog.SetButton(ADialogButtonType.Negative, arguments.Cancel, (o, e) => arguments.SetResult(null));
            dialog.CancelEvent += (o, e) => arguments.SetResult(null);
            dialog.Show();
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            MessagingCenter.Unsubscribe<Page, bool>(this, Page.BusySetSignalName);
            ALooper.MainLooper.Queue.RemoveIdleHandler(this);
        }
    }
}
