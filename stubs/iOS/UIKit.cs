// Stand-in for Xamarin.iOS's UIKit namespace as far as the project's iOS code calls it: the application and its
// delegate (UIApplication.Main starts the app on the main run loop), windows, views and view controllers, alerts,
// colours, text fields, table views, the screen and the device. Nothing is drawn: views hold their properties and
// their subviews; a presented view controller (such as an alert) is what the screen shows over its presenter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using ObjCRuntime;

namespace UIKit
{
    public class UIApplication : NSObject
    {
        static UIApplication shared;
        readonly List<NSUrl> openedUrls = new List<NSUrl>();

        UIApplication() { }

        public static UIApplication SharedApplication => shared ?? (shared = new UIApplication());

        public UIApplicationDelegate Delegate { get; set; }

        /// <summary>The window made key last.</summary>
        public UIWindow KeyWindow { get; internal set; }

        public bool IsRegisteredForRemoteNotifications => false;

        /// <summary>Stand-in only: the URLs handed to other apps (OpenUrl), oldest first.</summary>
        public IReadOnlyList<NSUrl> OpenedUrls => openedUrls;

        /// <summary>Stand-in only: the app was terminated.</summary>
        public bool IsTerminated { get; private set; }

        /// <summary>Starts the app: the calling thread becomes the main thread, the delegate class registered under
        /// <paramref name="delegateClassName"/> is created and launched (FinishedLaunching, then OnActivated), and the
        /// main run loop runs until the app terminates.</summary>
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            iOS.StandIn.MainThread.Prepare();
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => typeof(UIApplicationDelegate).IsAssignableFrom(t)
                    && t.GetCustomAttribute<RegisterAttribute>()?.Name == delegateClassName)
                ?? throw new InvalidOperationException($"Unable to find the delegate class {delegateClassName}.");
            var app = SharedApplication;
            app.IsTerminated = false;
            app.Delegate = (UIApplicationDelegate)Activator.CreateInstance(type);
            app.Delegate.FinishedLaunching(app, new NSDictionary());
            app.Delegate.OnActivated(app);
            NSRunLoop.Main.Run();
        }

        /// <summary>Whether an installed app opens the URL: web URLs open in Safari; other schemes need their app.</summary>
        public bool CanOpenUrl(NSUrl url)
        {
            var scheme = url.Scheme.ToLowerInvariant();
            if (scheme == "http" || scheme == "https")
                return true;
            if (scheme == "cydia")
                return iOS.StandIn.DeviceSettings.Jailbroken;
            return iOS.StandIn.DeviceSettings.InstalledUrlSchemes.Contains(scheme, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Hands the URL to the app that opens it.</summary>
        public bool OpenUrl(NSUrl url)
        {
            if (!CanOpenUrl(url))
                return false;
            openedUrls.Add(url);
            return true;
        }

        /// <summary>Quits the app (the private selector apps send to close themselves): the delegate hears
        /// WillTerminate and the main run loop stops.</summary>
        [Export("terminateWithSuccess")]
        void TerminateWithSuccess()
        {
            IsTerminated = true;
            Delegate?.WillTerminate(this);
            NSRunLoop.Main.Stop();
        }
    }

    /// <summary>The app's delegate: the application's life-cycle events.</summary>
    public abstract class UIApplicationDelegate : NSObject
    {
        public virtual UIWindow Window { get; set; }

        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
        public virtual void OnActivated(UIApplication application) { }
        public virtual void OnResignActivation(UIApplication application) { }
        public virtual void DidEnterBackground(UIApplication application) { }
        public virtual void WillEnterForeground(UIApplication application) { }
        public virtual void WillTerminate(UIApplication application) { }
    }

    public class UIView : NSObject
    {
        readonly List<UIView> subviews = new List<UIView>();

        public UIView() : this(CGRect.Empty) { }

        public UIView(CGRect frame)
        {
            Frame = frame;
            Layer = new CALayer { Bounds = new CGRect(0, 0, frame.Width, frame.Height) };
        }

        public CALayer Layer { get; }

        public CGRect Frame { get; set; }

        public CGRect Bounds => new CGRect(0, 0, Frame.Width, Frame.Height);

        public UIColor BackgroundColor { get; set; }

        public string AccessibilityIdentifier { get; set; }

        public UIView Superview { get; private set; }

        public UIView[] Subviews => subviews.ToArray();

        /// <summary>Stand-in only: the view asked to be drawn again and was not drawn yet.</summary>
        public bool NeedsDisplay { get; private set; }

        public void AddSubview(UIView view)
        {
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
        }

        public void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        public void SetNeedsDisplay() => NeedsDisplay = true;

        public virtual void Draw(CGRect rect) => NeedsDisplay = false;

        /// <summary>Makes the first responder in this view resign (the keyboard goes away).</summary>
        public bool EndEditing(bool force)
        {
            foreach (var field in Descendants().OfType<UITextField>())
                field.IsFirstResponder = false;
            return true;
        }

        IEnumerable<UIView> Descendants() => subviews.SelectMany(v => new[] { v }.Concat(v.Descendants()));
    }

    public class UIWindow : UIView
    {
        public UIWindow(CGRect frame) : base(frame) { }

        public UIViewController RootViewController { get; set; }

        public void MakeKeyAndVisible() => UIApplication.SharedApplication.KeyWindow = this;
    }

    public class UIViewController : NSObject
    {
        UIView view;

        public UIView View
        {
            get => view ?? (view = new UIView(UIScreen.MainScreen.Bounds));
            set => view = value;
        }

        public string Title { get; set; }

        public CGSize PreferredContentSize { get; set; }

        public UIViewController ParentViewController { get; private set; }

        public UIViewController PresentedViewController { get; private set; }

        public UIViewController PresentingViewController { get; private set; }

        public virtual void ViewWillAppear(bool animated) { }

        public virtual void WillMoveToParentViewController(UIViewController parent) => ParentViewController = parent;

        /// <summary>Shows the controller over this one (over what this one presents already).</summary>
        public void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
        {
            var top = this;
            while (top.PresentedViewController != null)
                top = top.PresentedViewController;
            top.PresentedViewController = viewControllerToPresent;
            viewControllerToPresent.PresentingViewController = top;
            viewControllerToPresent.ViewWillAppear(animated);
            completionHandler?.Invoke();
        }

        /// <summary>Dismisses what this controller presents, or this controller from its presenter.</summary>
        public void DismissViewController(bool animated, Action completionHandler)
        {
            var presenter = PresentedViewController != null ? this : PresentingViewController;
            if (presenter?.PresentedViewController != null) {
                presenter.PresentedViewController.PresentingViewController = null;
                presenter.PresentedViewController = null;
            }
            completionHandler?.Invoke();
        }
    }

    public enum UIAlertControllerStyle
    {
        ActionSheet = 0,
        Alert = 1,
    }

    public enum UIAlertActionStyle
    {
        Default = 0,
        Cancel = 1,
        Destructive = 2,
    }

    public class UIAlertAction : NSObject
    {
        Action<UIAlertAction> handler;

        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler)
            => new UIAlertAction { Title = title, Style = style, handler = handler };

        public string Title { get; private set; }

        public UIAlertActionStyle Style { get; private set; }

        internal void Tap() => handler?.Invoke(this);
    }

    /// <summary>An alert or action sheet. Tapping an action dismisses it and runs the action's handler.</summary>
    public class UIAlertController : UIViewController
    {
        readonly List<UIAlertAction> actions = new List<UIAlertAction>();
        readonly List<UITextField> textFields = new List<UITextField>();

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle)
            => new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };

        public string Message { get; set; }

        public UIAlertControllerStyle PreferredStyle { get; private set; }

        public UIAlertAction[] Actions => actions.ToArray();

        public UITextField[] TextFields => textFields.ToArray();

        public void AddAction(UIAlertAction action) => actions.Add(action);

        public void AddTextField(Action<UITextField> configurationHandler)
        {
            var field = new UITextField();
            configurationHandler?.Invoke(field);
            textFields.Add(field);
        }

        /// <summary>Stand-in only: the user taps the action (the alert goes away, then its handler runs).</summary>
        public void StandInTap(UIAlertAction action)
        {
            if (!actions.Contains(action))
                throw new ArgumentException("Not an action of this alert.", nameof(action));
            DismissViewController(true, null);
            action.Tap();
        }
    }

    public class UIColor : NSObject
    {
        UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { R = red; G = green; B = blue; A = alpha; }

        internal nfloat R { get; }
        internal nfloat G { get; }
        internal nfloat B { get; }
        internal nfloat A { get; }

        public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);

        public static UIColor FromRGB(int red, int green, int blue) => new UIColor(red / 255f, green / 255f, blue / 255f, 1);

        public static UIColor Black => new UIColor(0, 0, 0, 1);
        public static UIColor White => new UIColor(1, 1, 1, 1);
        public static UIColor Gray => new UIColor(0.5f, 0.5f, 0.5f, 1);
        public static UIColor LightGray => new UIColor(2 / 3f, 2 / 3f, 2 / 3f, 1);
        public static UIColor Clear => new UIColor(0, 0, 0, 0);

        public CGColor CGColor => new CGColor(R, G, B, A);

        public override bool Equals(object obj) => obj is UIColor c && c.R == R && c.G == G && c.B == B && c.A == A;

        public override int GetHashCode() => HashCode.Combine(R, G, B, A);
    }

    public class UIControl : UIView
    {
        public UIControl() { }
        public UIControl(CGRect frame) : base(frame) { }
    }

    public enum UITextBorderStyle
    {
        None = 0,
        Line = 1,
        Bezel = 2,
        RoundedRect = 3,
    }

    public class UITextField : UIControl
    {
        public UITextField() { }
        public UITextField(CGRect frame) : base(frame) { }

        public string Text { get; set; }
        public string Placeholder { get; set; }
        public UIColor TextColor { get; set; }
        public UITextBorderStyle BorderStyle { get; set; }

        /// <summary>Stand-in only: the field has the keyboard.</summary>
        public bool IsFirstResponder { get; set; }
    }

    public class UIScrollView : UIView
    {
        public UIScrollView() { }
        public UIScrollView(CGRect frame) : base(frame) { }

        public UIScrollViewIndicatorStyle IndicatorStyle { get; set; }
    }

    public class UITextView : UIScrollView
    {
        public UITextView() { }
        public UITextView(CGRect frame) : base(frame) { }

        public string Text { get; set; }
        public UIColor TextColor { get; set; }
    }

    public enum UIScrollViewIndicatorStyle
    {
        Default = 0,
        Black = 1,
        White = 2,
    }

    public enum UITableViewCellSeparatorStyle
    {
        None = 0,
        SingleLine = 1,
        SingleLineEtched = 2,
        DoubleLineEtched = 2,
    }

    public class UITableView : UIScrollView
    {
        public UITableView() { }
        public UITableView(CGRect frame) : base(frame) { }

        public UITableViewCellSeparatorStyle SeparatorStyle { get; set; } = UITableViewCellSeparatorStyle.SingleLine;
        public UIColor SeparatorColor { get; set; }
    }

    public class UIBezierPath : NSObject
    {
        UIBezierPath(CGPath path) { CGPath = path; }

        public static UIBezierPath FromRoundedRect(CGRect rect, nfloat cornerRadius) => new UIBezierPath(new CGPath(rect, cornerRadius));

        public CGPath CGPath { get; }
    }

    /// <summary>The phone's screen: 390 x 844 points at 3 pixels a point.</summary>
    public class UIScreen : NSObject
    {
        UIScreen() { }

        public static UIScreen MainScreen { get; } = new UIScreen();

        public CGRect Bounds => new CGRect(0, 0, 390, 844);

        public nfloat Scale => 3;
    }

    public class UIDevice : NSObject
    {
        UIDevice() { }

        public static UIDevice CurrentDevice { get; } = new UIDevice();

        public NSUuid IdentifierForVendor => new NSUuid(iOS.StandIn.DeviceSettings.IdentifierForVendor);

        public string SystemName => "iOS";

        public string SystemVersion => "16.4";

        public string Model => "iPhone";
    }
}
