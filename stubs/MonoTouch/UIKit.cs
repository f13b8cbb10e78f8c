// Stand-in for MonoTouch.UIKit: only the members that cybeRaiOS calls. It plays the phone: it
// launches the app from Info.plist's main nib, drives the controllers' life cycle, prints the
// screen as text and takes taps and typing from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIApplication : NSObject
	{
		static UIWindow keyWindow;

		/// <summary>
		/// Loads NSMainNibFile with the application as File's Owner, launches its delegate, then
		/// serves the screen: one input line at a time, the screen printed after launch and after
		/// each line, until input ends.
		/// </summary>
		public static void Main (string[] args)
		{
			var app = new UIApplication ();
			var plist = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "Info.plist"));
			string mainNib = plist.Descendants ("key").First (k => k.Value == "NSMainNibFile").ElementsAfterSelf ().First ().Value;
			NSBundle.MainBundle.LoadNib (mainNib, app, null);
			var appDelegate = (UIApplicationDelegate) app.GetNativeField ("delegate");
			appDelegate.FinishedLaunching (app, null);
			appDelegate.OnActivated (app);

			Print ();
			string line;
			while ((line = Console.ReadLine ()) != null) {
				string[] words = line.Split (new [] { ' ' }, 2);
				string rest = words.Length > 1 ? words [1] : "";
				UIViewController shown = OnScreen ();
				if (words [0] == "tap") {
					UIBarButtonItem button = new [] { shown.NavigationItem.LeftBarButtonItem, shown.NavigationItem.RightBarButtonItem }
						.FirstOrDefault (b => b != null && b.SystemItem.ToString () == rest);
					if (button == null)
						Console.WriteLine ("no button " + rest);
					else
						button.Tap ();
				} else if (words [0] == "type") {
					string[] field = rest.Split (new [] { ' ' }, 2);
					UITextField textField = All (shown.View).OfType<UITextField> ().FirstOrDefault (f => f.Placeholder == field [0]);
					if (textField == null)
						Console.WriteLine ("no text field " + field [0]);
					else
						textField.Text = field.Length > 1 ? field [1] : "";
				} else {
					Console.WriteLine ("input: tap Add|Save|Cancel, or type <placeholder> <text>");
				}
				Print ();
			}
		}

		internal static void MakeKey (UIWindow window)
		{
			keyWindow = window;
		}

		static UIViewController OnScreen ()
		{
			UIViewController shown = keyWindow.Subviews.Last ().Controller;
			while (shown.Modal != null)
				shown = shown.Modal;
			return shown is UINavigationController ? ((UINavigationController) shown).Top : shown;
		}

		/// <summary>
		/// The navigation bar ("[Cancel] Neu [Save]"), then a table's rows, the labels of a cell on
		/// one line, or a form's labels and text fields ("[placeholder] text"), one a line.
		/// </summary>
		static void Print ()
		{
			UIViewController shown = OnScreen ();
			UINavigationItem item = shown.NavigationItem;
			var bar = new List<string> ();
			if (item.LeftBarButtonItem != null)
				bar.Add ("[" + item.LeftBarButtonItem.SystemItem + "]");
			bar.Add (item.Title);
			if (item.RightBarButtonItem != null)
				bar.Add ("[" + item.RightBarButtonItem.SystemItem + "]");
			Console.WriteLine (string.Join (" ", bar));
			var table = shown.View as UITableView;
			if (table != null) {
				foreach (UITableViewCell cell in table.VisibleCells)
					Console.WriteLine ("  " + string.Join (" | ", All (cell).OfType<UILabel> ().Select (l => l.Text)));
			} else {
				foreach (UIView view in All (shown.View)) {
					if (view is UILabel)
						Console.WriteLine ("  " + ((UILabel) view).Text);
					if (view is UITextField)
						Console.WriteLine ("  [" + ((UITextField) view).Placeholder + "] " + ((UITextField) view).Text);
				}
			}
			Console.WriteLine ();
		}

		static IEnumerable<UIView> All (UIView view)
		{
			return view.Subviews.SelectMany (v => new [] { v }.Concat (All (v)));
		}
	}

	public class UIApplicationDelegate : NSObject
	{
		public virtual bool FinishedLaunching (UIApplication app, NSDictionary options)
		{
			return false;
		}

		public virtual void OnActivated (UIApplication application)
		{
		}
	}

	public class UIView : NSObject
	{
		internal readonly List<UIView> Subviews = new List<UIView> ();
		internal UIViewController Controller;

		public int Tag { get; set; }

		public void AddSubview (UIView view)
		{
			Subviews.Add (view);
		}
	}

	public class UIWindow : UIView
	{
		/// <summary>
		/// The window's controllers come on screen: their views load and they get ViewWillAppear.
		/// </summary>
		public void MakeKeyAndVisible ()
		{
			UIApplication.MakeKey (this);
			foreach (UIView view in Subviews.Where (v => v.Controller != null))
				view.Controller.Appear (false);
		}
	}

	public class UILabel : UIView
	{
		public string Text { get; set; }
	}

	public class UITextField : UIView
	{
		internal string Placeholder;
		public string Text { get; set; }
	}

	public class UITableViewCell : UIView
	{
		internal string ReuseIdentifier;
	}

	public class UITableView : UIView
	{
		internal readonly List<UITableViewCell> VisibleCells = new List<UITableViewCell> ();
		readonly List<UITableViewCell> reusableCells = new List<UITableViewCell> ();

		public UITableViewSource Source { get; set; }

		/// <summary>
		/// The cells shown go to the reuse pool, then the source gives the sections, rows and
		/// cells anew.
		/// </summary>
		public void ReloadData ()
		{
			reusableCells.AddRange (VisibleCells);
			VisibleCells.Clear ();
			for (int section = 0; section < Source.NumberOfSections (this); section++)
				for (int row = 0; row < Source.RowsInSection (this, section); row++)
					VisibleCells.Add (Source.GetCell (this, new NSIndexPath (row)));
		}

		public UITableViewCell DequeueReusableCell (string identifier)
		{
			UITableViewCell cell = reusableCells.FirstOrDefault (c => c.ReuseIdentifier == identifier);
			reusableCells.Remove (cell);
			return cell;
		}
	}

	public abstract class UITableViewSource : NSObject
	{
		public virtual int NumberOfSections (UITableView tableView)
		{
			return 1;
		}

		public abstract int RowsInSection (UITableView tableview, int section);

		public abstract UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath);

		public virtual void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
		}
	}

	public enum UIBarButtonSystemItem
	{
		Cancel,
		Save,
		Add
	}

	public class UIBarButtonItem : NSObject
	{
		internal readonly UIBarButtonSystemItem SystemItem;

		public UIBarButtonItem (UIBarButtonSystemItem systemItem)
		{
			SystemItem = systemItem;
		}

		public event EventHandler Clicked;

		internal void Tap ()
		{
			if (Clicked != null)
				Clicked (this, EventArgs.Empty);
		}
	}

	public class UINavigationItem : NSObject
	{
		public string Title { get; set; }
		public UIBarButtonItem LeftBarButtonItem { get; set; }
		public UIBarButtonItem RightBarButtonItem { get; set; }
	}

	public class UIViewController : NSObject
	{
		readonly string nibName;
		bool viewLoaded;
		string title;
		UINavigationItem navigationItem;
		UIViewController presenter;
		internal UIViewController Modal;
		internal UINavigationController Parent;

		internal UIViewController () { }
		public UIViewController (IntPtr handle) : base (handle) { }
		public UIViewController (NSCoder coder) { }
		public UIViewController (string nibName, NSBundle bundle)
		{
			this.nibName = nibName;
		}

		/// <summary>
		/// Loads on first read: from the nib given by name, else the view that a nib set, else a
		/// new one; then ViewDidLoad runs.
		/// </summary>
		public UIView View {
			get {
				if (!viewLoaded) {
					viewLoaded = true;
					if (nibName != null)
						NSBundle.MainBundle.LoadNib (nibName, this, null);
					else if (GetNativeField ("view") == null)
						SetNativeField ("view", new UIView ());
					((UIView) GetNativeField ("view")).Controller = this;
					ViewDidLoad ();
				}
				return (UIView) GetNativeField ("view");
			}
		}

		public string Title {
			get { return title; }
			set {
				title = value;
				NavigationItem.Title = value;
			}
		}

		public UINavigationItem NavigationItem {
			get { return navigationItem ?? (navigationItem = new UINavigationItem ()); }
		}

		public UINavigationController NavigationController {
			get { return Parent; }
		}

		/// <summary>
		/// Comes on screen: the view loads if it has not, then ViewWillAppear.
		/// </summary>
		internal virtual void Appear (bool animated)
		{
			UIView view = View;
			ViewWillAppear (animated);
		}

		public virtual void ViewDidLoad () { }
		public virtual void ViewWillAppear (bool animated) { }
		public virtual void DidReceiveMemoryWarning () { }
		public virtual void ViewDidUnload () { }

		public void PresentModalViewController (UIViewController modalViewController, bool animated)
		{
			Modal = modalViewController;
			modalViewController.presenter = this;
			modalViewController.Appear (animated);
		}

		/// <summary>
		/// Takes the modal off screen and this controller gets ViewWillAppear; called on the
		/// presented controller, or on a controller inside it, it goes to the presenter.
		/// </summary>
		public void DismissModalViewControllerAnimated (bool animated)
		{
			if (Modal == null) {
				UIViewController up = presenter ?? Parent;
				if (up != null)
					up.DismissModalViewControllerAnimated (animated);
				return;
			}
			Modal.presenter = null;
			Modal = null;
			Appear (animated);
		}
	}

	public class UINavigationController : UIViewController
	{
		readonly List<UIViewController> viewControllers = new List<UIViewController> ();

		internal UINavigationController () { }

		public UINavigationController (UIViewController rootViewController)
		{
			Push (rootViewController);
		}

		internal UIViewController Top {
			get { return viewControllers.Last (); }
		}

		internal void Push (UIViewController viewController)
		{
			viewController.Parent = this;
			viewControllers.Add (viewController);
		}

		internal override void Appear (bool animated)
		{
			base.Appear (animated);
			Top.Appear (animated);
		}
	}

	public class UITableViewController : UIViewController
	{
		public UITableViewController (IntPtr handle) : base (handle) { }

		public UITableView TableView {
			get { return (UITableView) View; }
		}
	}
}
