using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Data.Linq;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;

namespace daltaLio
{
    public partial class App : Application
    {
        /// <summary>
        /// One context for the lifetime of the app, shared by all pages. Entries inserted on
        /// DetailsPage are tracked by the same context that loaded the list.
        /// </summary>
        public static cybeRaDataContext myDataContext;

        private static ObservableCollection<Tankvorgang> _TankVorgangListe;

        /// <summary>
        /// MainPage reads this only once, in its constructor, so a collection assigned later is not
        /// shown there.
        /// </summary>
        public static ObservableCollection<Tankvorgang> TankVorgangListe
        {
            get
            {
                return _TankVorgangListe;
            }
            set
            {
                _TankVorgangListe = value;
            }
        }

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Hooked before InitializeComponent so exceptions raised during start-up also reach
            // the handler.
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);
            InitializeComponent();
            InitializePhoneApplication();

            // The database is opened and the list loaded here, before the first page is created,
            // because MainPage's constructor reads TankVorgangListe straight away. If this is
            // moved later, the main list binds to null.
            myDataContext = DatabaseHelper.GetcybeRaDataContext();
            TankVorgangListe = DatabaseHelper.CreateTankVorgangListe(myDataContext);

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // The frame becomes RootVisual only after the first navigation completes, which keeps
            // the splash screen up until then. The handler then removes itself, so this happens
            // once.
            RootFrame.Navigated += new System.Windows.Navigation.NavigatedEventHandler(CompleteInitializePhoneApplication);

            // Handle navigation failures
            RootFrame.NavigationFailed += new System.Windows.Navigation.NavigationFailedEventHandler(RootFrame_NavigationFailed);

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
