// Stand-in for MonoTouch.Foundation: only the members that cybeRaiOS calls. Native fields live in
// a dictionary, and NSBundle loads the .xib documents copied beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MonoTouch.UIKit;

namespace MonoTouch.Foundation
{
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public string Name { get; private set; }
	}

	public class ConnectAttribute : Attribute
	{
		/// <summary>
		/// The name is dropped in this stub, unlike MonoTouch, where the attribute keeps it.
		/// </summary>
		public ConnectAttribute (string name) { }
	}

	public class ExportAttribute : Attribute
	{
		/// <summary>
		/// The selector is dropped in this stub, unlike MonoTouch, where the attribute keeps it.
		/// </summary>
		public ExportAttribute (string selector) { }
	}

	public class NSObject
	{
		readonly Dictionary<string, NSObject> nativeFields = new Dictionary<string, NSObject> ();

		public NSObject () { }
		/// <summary>
		/// The handle is ignored here, unlike MonoTouch, where this constructor wraps the native
		/// object it points to.
		/// </summary>
		public NSObject (IntPtr handle) { }

		protected internal NSObject GetNativeField (string name)
		{
			NSObject value;
			return nativeFields.TryGetValue (name, out value) ? value : null;
		}

		protected internal void SetNativeField (string name, NSObject value)
		{
			nativeFields [name] = value;
		}
	}

	public class NSCoder : NSObject { }

	public class NSDictionary : NSObject { }

	public class NSIndexPath : NSObject
	{
		internal NSIndexPath (int row) { Row = row; }
		public int Row { get; private set; }
	}

	public class NSBundle : NSObject
	{
		public static readonly NSBundle MainBundle = new NSBundle ();

		/// <summary>
		/// Reads name.xib: makes each object, places views, view controllers and a controller's
		/// view, then connects the outlets; File's Owner is the given owner.
		/// </summary>
		public void LoadNib (string nibName, NSObject owner, NSDictionary options)
		{
			// This stub parses the .xib XML from the program directory and ignores options, unlike
			// MonoTouch, which loads the compiled nib from the bundle.
			var doc = XDocument.Load (Path.Combine (AppContext.BaseDirectory, nibName + ".xib"));
			var objects = new Dictionary<string, NSObject> ();
			var made = new Dictionary<XElement, NSObject> ();
			Func<XElement, NSObject> madeAbove = x => x.Ancestors ().Where (made.ContainsKey).Select (a => made [a]).FirstOrDefault ();
			foreach (var e in doc.Descendants ().Where (e => e.Attribute ("id") != null && e.Name.LocalName != "outlet")) {
				NSObject obj;
				if (e.Name.LocalName == "placeholder") {
					if ((string) e.Attribute ("placeholderIdentifier") != "IBFilesOwner")
						continue;
					obj = owner;
				} else {
					string name = e.Name.LocalName;
					obj = Create ((string) e.Attribute ("customClass") ?? "UI" + char.ToUpper (name [0]) + name.Substring (1));
					Fill (obj, e);
					NSObject parent = madeAbove (e);
					if ((string) e.Attribute ("key") == "view" && parent is UIViewController)
						parent.SetNativeField ("view", obj);
					else if (parent is UINavigationController && obj is UIViewController)
						((UINavigationController) parent).Push ((UIViewController) obj);
					else if (parent is UIView && obj is UIView)
						((UIView) parent).AddSubview ((UIView) obj);
				}
				objects [(string) e.Attribute ("id")] = obj;
				made [e] = obj;
			}
			foreach (var outlet in doc.Descendants ("outlet")) {
				madeAbove (outlet).SetNativeField ((string) outlet.Attribute ("property"), objects [(string) outlet.Attribute ("destination")]);
			}
		}

		static NSObject Create (string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == "monotouch")).SelectMany (a => a.GetTypes ())
				.FirstOrDefault (t => t.GetCustomAttributes<RegisterAttribute> (false).Any (r => r.Name == className))
				?? typeof (UIView).Assembly.GetType ("MonoTouch.UIKit." + className) ?? typeof (UIView);
			ConstructorInfo handleConstructor = type.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, new [] { typeof (IntPtr) });
			if (handleConstructor != null)
				return (NSObject) handleConstructor.Invoke (new object [] { IntPtr.Zero });
			return (NSObject) Activator.CreateInstance (type, true);
		}

		static void Fill (NSObject obj, XElement e)
		{
			if (obj is UILabel)
				((UILabel) obj).Text = (string) e.Attribute ("text");
			if (obj is UITextField) {
				((UITextField) obj).Placeholder = (string) e.Attribute ("placeholder");
				((UITextField) obj).Text = (string) e.Attribute ("text");
			}
			if (obj is UITableViewCell)
				((UITableViewCell) obj).ReuseIdentifier = (string) e.Attribute ("reuseIdentifier");
		}
	}
}
