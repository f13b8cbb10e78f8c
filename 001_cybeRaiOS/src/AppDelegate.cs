using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace cybeRaiOS
{
	[Register("AppDelegate")]
	public class AppDelegate : UIApplicationDelegate
	{
		/// <summary>
		/// Cache fields for the outlets below; each getter refreshes them from the native side on
		/// every read.
		/// </summary>
		UIWindow __mt_window;
		UINavigationController __mt_navigationController;
		/// <summary>
		/// Outlet bound to the window defined in the main interface file; the native field name
		/// must match it exactly.
		/// </summary>
		[Connect ("window")]
		UIWindow window {
			get {
				__mt_window = (UIWindow) GetNativeField ("window");
				return __mt_window;
			}
			set { 
				__mt_window = value;
				SetNativeField ("window", value);
			}
		}
		
		[Connect ("navigationController")]
		UINavigationController navigationController {
			get {
				__mt_navigationController = (UINavigationController) GetNativeField ("navigationController");
				return __mt_navigationController;
			}
			set { 
				__mt_navigationController = value;
				SetNativeField ("navigationController", value);
			}
		}
		
		// This method is invoked when the application has loaded its UI and its ready to run
		public override bool FinishedLaunching (UIApplication app, NSDictionary options)
		{			
			// The navigation controller's view is added to the window before the window becomes
			// key, so the first screen is visible immediately.
			window.AddSubview (navigationController.View);
            window.MakeKeyAndVisible ();
			
			return true;
		}
		
		// This method is invoked when the application becomes active.
		public override void OnActivated (UIApplication application)
		{
		}
	}
}
