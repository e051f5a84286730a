// Stand-in for Xamarin.Forms' iOS platform (Xamarin.Forms.Platform.iOS.dll: Xamarin.Forms.Forms.Init,
// FormsApplicationDelegate, Platform, the renderers' bases and ColorExtensions), whose real build binds to
// Xamarin.iOS. Forms.Init puts Xamarin.Forms' platform services in place (IOSPlatformServices and the rest, in
// Xamarin.Forms.Platform.iOS.Services.cs) and registers the renderers the assemblies export; LoadApplication makes
// the app current (ExportRenderer and the other export attributes are declared here, as each platform assembly does); the delegate's FinishedLaunching puts the app's pages in the window and sends the app's start, and
// its activation events send sleep and resume, as the real delegate does. There are no native views: the Platform
// shows pages by sending them Appearing/Disappearing as they come on and off screen (when the main run loop is idle)
// and turns DisplayAlert, action sheets and prompts into UIAlertControllers presented over the window's root view
// controller; what is on screen is read from the pages themselves. Renderers hold their element and native control
// and hear its changes once given an element (SetElement); the Platform does not make renderers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using WebKit;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>Xamarin.Forms' iOS start-up.</summary>
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            Device.PlatformServices = new Platform.iOS.IOSPlatformServices();
            Device.Info = new Platform.iOS.IOSDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, Platform.iOS.ResourcesProvider>();
            DependencyService.Register<IDeserializer, Platform.iOS.Deserializer>();
            Registrar.RegisterAll(new[] {
                typeof(ExportRendererAttribute), typeof(ExportCellAttribute), typeof(ExportImageSourceHandlerAttribute), typeof(ExportFontAttribute),
            });
            IsInitialized = true;
        }
    }

    /// <summary>Names the renderer of an element type (each platform assembly of Xamarin.Forms declares it).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
        public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportCellAttribute : HandlerAttribute
    {
        public ExportCellAttribute(Type handler, Type target) : base(handler, target) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute
    {
        public ExportImageSourceHandlerAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }
        public TElement OldElement { get; }
    }

    public interface IVisualElementRenderer : IDisposable
    {
        VisualElement Element { get; }
        UIView NativeView { get; }
        UIViewController ViewController { get; }
        void SetElement(VisualElement element);
    }

    public static class ColorExtensions
    {
        public static UIColor ToUIColor(this Color color)
            => UIColor.FromRGBA((float)color.R, (float)color.G, (float)color.B, (float)color.A);

        public static CGColor ToCGColor(this Color color) => color.ToUIColor().CGColor;
    }

    /// <summary>The native side of an element: holds it and hears its property changes.</summary>
    public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer where TElement : VisualElement
    {
        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public UIView NativeView => this;

        public virtual UIViewController ViewController => null;

        public void SetElement(TElement element)
        {
            var old = Element;
            if (old != null)
                old.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
                element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
                Element.PropertyChanged -= OnElementPropertyChanged;
            base.Dispose(disposing);
        }
    }

    /// <summary>A view's renderer with its native control (the control is made when the first element comes).</summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
    {
        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => null;

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null) {
                var control = CreateNativeControl();
                if (control != null)
                    SetNativeControl(control);
            }
        }

        protected void SetNativeControl(TNativeView uiview)
        {
            Control?.RemoveFromSuperview();
            Control = uiview;
            AddSubview(uiview);
        }
    }

    public abstract class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : UITextField
    {
    }

    public class EntryRenderer : EntryRendererBase<UITextField>
    {
        protected override UITextField CreateNativeControl() => new UITextField { BorderStyle = UITextBorderStyle.RoundedRect };
    }

    public abstract class PickerRendererBase<TControl> : ViewRenderer<Picker, TControl> where TControl : UITextField
    {
    }

    public class PickerRenderer : PickerRendererBase<UITextField>
    {
        protected override UITextField CreateNativeControl() => new UITextField { BorderStyle = UITextBorderStyle.RoundedRect };
    }

    public abstract class EditorRendererBase<TControl> : ViewRenderer<Editor, TControl> where TControl : UITextView
    {
    }

    public class EditorRenderer : EditorRendererBase<UITextView>
    {
        protected override UITextView CreateNativeControl() => new UITextView();
    }

    public class ListViewRenderer : ViewRenderer<ListView, UITableView>
    {
        protected override UITableView CreateNativeControl() => new UITableView();
    }

    public class FrameRenderer : VisualElementRenderer<Frame>
    {
    }

    /// <summary>A page's renderer: the page's view controller.</summary>
    public class PageRenderer : UIViewController, IVisualElementRenderer
    {
        public VisualElement Element { get; private set; }

        public UIView NativeView => View;

        public UIViewController ViewController => this;

        public void SetElement(VisualElement element) => Element = element;
    }

    /// <summary>The base of the cells' renderers (cells are not made natively here).</summary>
    public class CellRenderer
    {
    }

    public class TextCellRenderer : CellRenderer
    {
    }

    public class ViewCellRenderer : CellRenderer
    {
    }

    /// <summary>A WebView's renderer: the web view itself.</summary>
    public class WkWebViewRenderer : WKWebView, IVisualElementRenderer
    {
        public WkWebViewRenderer() : this(new WKWebViewConfiguration()) { }

        public WkWebViewRenderer(WKWebViewConfiguration config) : base(CGRect.Empty, config) { }

        public VisualElement Element { get; private set; }

        public UIView NativeView => this;

        public UIViewController ViewController => null;

        public void SetElement(VisualElement element) => Element = element;
    }

    /// <summary>The application delegate of a Xamarin.Forms app.</summary>
    public class FormsApplicationDelegate : UIApplicationDelegate
    {
        Application application;
        Platform platform;
        bool isSuspended;

        public override UIWindow Window { get; set; }

        protected void LoadApplication(Application application)
        {
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init () before LoadApplication.");
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
        }

        public override bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
        {
            Window = new UIWindow(UIScreen.MainScreen.Bounds);
            if (application == null)
                throw new InvalidOperationException("You MUST invoke LoadApplication () before calling base.FinishedLaunching ()");
            platform?.Dispose();
            platform = new Platform(application);
            Window.RootViewController = platform.ViewController;
            Window.MakeKeyAndVisible();
            application.SendStart();
            return true;
        }

        public override void OnActivated(UIApplication uiApplication)
        {
            if (application != null && isSuspended) {
                isSuspended = false;
                application.SendResume();
            }
        }

        public override void OnResignActivation(UIApplication uiApplication)
        {
            isSuspended = true;
            application?.SendSleep();
        }

        public override void WillTerminate(UIApplication uiApplication) => platform?.Dispose();
    }

    /// <summary>The root view controller of a Xamarin.Forms app's window.</summary>
    public class PlatformRenderer : UIViewController
    {
        internal PlatformRenderer(Platform platform) { Platform = platform; }

        public Platform Platform { get; }
    }

    /// <summary>The Xamarin.Forms side of the window: the pages on screen and their alerts.</summary>
    public class Platform : IDisposable
    {
        readonly Application application;
        List<Page> shown = new List<Page>();
        int busy;
        bool disposed;

        internal Platform(Application application)
        {
            this.application = application;
            ViewController = new PlatformRenderer(this);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlertRequested);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, OnActionSheetRequested);
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, OnPromptRequested);
            MessagingCenter.Subscribe<Page, bool>(this, Page.BusySetSignalName, (page, isBusy) => busy = Math.Max(0, busy + (isBusy ? 1 : -1)));
            NSRunLoop.Main.BeforeWaiting += SyncShownPages;
        }

        public PlatformRenderer ViewController { get; }

        public Application Application => application;

        /// <summary>A page has said it is busy (the status bar's network activity indicator).</summary>
        public bool IsBusy => busy > 0;

        public IReadOnlyList<Page> ModalStack => application.MainPage?.Navigation.ModalStack ?? (IReadOnlyList<Page>)Array.Empty<Page>();

        /// <summary>The page filling the screen: the topmost modal page, else the main page.</summary>
        public Page TopPage => ModalStack.Count > 0 ? ModalStack[ModalStack.Count - 1] : application.MainPage;

        /// <summary>The alert on screen, if any.</summary>
        public UIAlertController PresentedAlert
        {
            get {
                UIViewController c = ViewController;
                while (c.PresentedViewController != null)
                    c = c.PresentedViewController;
                return c as UIAlertController;
            }
        }

        /// <summary>The pages on screen under <paramref name="root"/>, outermost first.</summary>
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

        static void EnableTree(Element element)
        {
            if (element is VisualElement ve && !ve.IsPlatformEnabled)
                ve.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                EnableTree(child);
        }

        /// <summary>Gives the main page, the modal pages and their views their native side (platform-enabled: the
        /// window holds the main page's renderer and each modal page gets one when pushed), then sends Disappearing to
        /// the pages that went off screen and Appearing to those that came on.</summary>
        public void SyncShownPages()
        {
            if (disposed)
                return;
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

        bool IsOurs(Page page)
        {
            Element e = page;
            while (e.Parent != null)
                e = e.Parent;
            return !(e is Application) || e == application;
        }

        void Present(UIAlertController alert) => ViewController.PresentViewController(alert, true, null);

        void OnAlertRequested(Page sender, AlertArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var alert = UIAlertController.Create(arguments.Title, arguments.Message, UIAlertControllerStyle.Alert);
            if (arguments.Cancel != null)
                alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => arguments.SetResult(false)));
            if (arguments.Accept != null)
                alert.AddAction(UIAlertAction.Create(arguments.Accept, UIAlertActionStyle.Default, a => arguments.SetResult(true)));
            Present(alert);
        }

        void OnActionSheetRequested(Page sender, ActionSheetArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var alert = UIAlertController.Create(arguments.Title, null, UIAlertControllerStyle.ActionSheet);
            if (arguments.Cancel != null)
                alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => arguments.SetResult(arguments.Cancel)));
            if (arguments.Destruction != null)
                alert.AddAction(UIAlertAction.Create(arguments.Destruction, UIAlertActionStyle.Destructive, a => arguments.SetResult(arguments.Destruction)));
            foreach (var label in (arguments.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null))
                alert.AddAction(UIAlertAction.Create(label, UIAlertActionStyle.Default, a => arguments.SetResult(label)));
            Present(alert);
        }

        void OnPromptRequested(Page sender, PromptArguments arguments)
        {
            if (!IsOurs(sender))
                return;
            var alert = UIAlertController.Create(arguments.Title, arguments.Message, UIAlertControllerStyle.Alert);
            alert.AddTextField(f => { f.Placeholder = arguments.Placeholder; f.Text = arguments.InitialValue ?? ""; });
            alert.AddAction(UIAlertAction.Create(arguments.Cancel, UIAlertActionStyle.Cancel, a => arguments.SetResult(null)));
            alert.AddAction(UIAlertAction.Create(arguments.Accept, UIAlertActionStyle.Default, a => arguments.SetResult(alert.TextFields[0].Text)));
            Present(alert);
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
            NSRunLoop.Main.BeforeWaiting -= SyncShownPages;
        }
    }
}
