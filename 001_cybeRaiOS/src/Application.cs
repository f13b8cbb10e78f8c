using System;
using System.Linq;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace cybeRaiOS
{
    /// <summary>
    /// Entry point class; it only hands control to UIKit, which then creates the registered
    /// application delegate.
    /// </summary>
    public class Application
    {
        // This is the main entry point of the application.
        static void Main (string[] args)
        {
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main (args);
        }
    }
}
