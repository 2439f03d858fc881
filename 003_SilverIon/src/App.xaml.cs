/*
 * Sets up the Silverlight application. On startup it reads the host's init parameters, merges the
 * chosen theme's XAML resource dictionary into the application resources, records the joystick
 * flag and installs a Page as the root visual. That static page reference is shared with Log and
 * LogTime, which forward messages to it. On exit it disposes any open isolated-storage writer,
 * stream and store. Unhandled exceptions raised outside a debugger are marked handled and reported
 * as a script error in the hosting browser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Markup;

namespace SilverIon
{
    /// <summary>
    /// Provides an implementation of the Silverlight Application class
    /// </summary>
    public partial class App : Application
    {
        private static StreamWriter m_StreamWriter = null;

        static IsolatedStorageFile m_IsolatedSF = null;
        static IsolatedStorageFileStream m_IsolatedSFS = null;

        private static Page ms_RootPage = null;
        private static bool ms_DebugLogEnabled = false;
        /// <summary>
        /// Copied to the root page's log limit at startup, but only when debug logging is on.
        /// </summary>
        private static int ms_MaxDebugLogCount = 5;
        /// <summary>
        /// Set from the "joystick" init parameter; stays false when that parameter is absent.
        /// </summary>
        private static bool s_SupportJoystick = false;
        private IDictionary<string, string> m_StartupParams;

        public static bool IsJoystickSupported
        {
            get { return s_SupportJoystick; }
        }

        public static void Log(string message)
        {
            // Messages are dropped while debug logging is off, or before Application_Startup has
            // created the root page.
            if (ms_DebugLogEnabled && ms_RootPage != null)
            {
                ms_RootPage.AddLog(message);
            }
        }

        public static void LogTime(string message)
        {
            if (ms_DebugLogEnabled && ms_RootPage != null)
            {
                // The escaped colon is written as a literal, so a message "ready" is logged as,
                // for example, "14:05:09.123 : ready".
                ms_RootPage.AddLog(DateTime.Now.ToString("HH:mm:ss.fff \\: ") + message);
            }
        }

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            // The dispatcher's arguments are wrapped so that the same handler runs as for
            // application-level unhandled exceptions.
            this.DispatcherUnhandledException += (s, a) => this.Application_UnhandledException(s, new ApplicationUnhandledExceptionEventArgs(a));

            InitializeComponent();
        }

        public void ApplyTheme(string theme)
        {
            // A null theme falls through to the default case, which loads the Altetix theme.
            // Unknown names do the same.
            if (theme == null)
                theme = "default";

            Uri themeXaml;
            // The comparison is case-insensitive, so "Valrolor" and "VALROLOR" pick the same
            // theme.
            switch (theme.ToLower())
            {
                case "altetix":
                    themeXaml = new Uri("/SilverIon;component/Themes/AltetixTheme.xaml", UriKind.Relative);
                    break;
                case "valrolor":
                    themeXaml = new Uri("/SilverIon;component/Themes/ValrolorTheme.xaml", UriKind.Relative);
                    break;
                case "rentetor":
                    themeXaml = new Uri("/SilverIon;component/Themes/RenteTorTheme.xaml", UriKind.Relative);
                    break;
                case "bratetra":
                    themeXaml = new Uri("/SilverIon;component/Themes/BratetraTheme.xaml", UriKind.Relative);
                    break;
                default:
                    themeXaml = new Uri("/SilverIon;component/Themes/AltetixTheme.xaml", UriKind.Relative);
                    break;
            }
            //set the XML as the theme
            using (Stream stream = Application.GetResourceStream(themeXaml).Stream)
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    ResourceDictionary theResources = XamlReader.Load(reader.ReadToEnd()) as ResourceDictionary;
                    // Each call appends another dictionary without removing earlier ones; where
                    // keys repeat, lookup uses the later merged dictionary.
                    this.Resources.MergedDictionaries.Add(theResources);
                }
            }
        }

        /// <summary>
        /// Event triggered when the application is starting up
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            m_StartupParams = e.InitParams;

            // Keys match case-insensitively. Without a "theme" key, ApplyTheme is never called and
            // no theme dictionary is merged. Convert.ToBoolean accepts only "true" or "false", in
            // any case, and throws on any other text.
            foreach (string key in e.InitParams.Keys)
            {
                if (key.ToLower() == "theme")
                {
                    this.ApplyTheme(e.InitParams[key]);
                }
                if (key.ToLower() == "joystick")
                {
                    s_SupportJoystick = Convert.ToBoolean(e.InitParams[key]);
                }
            }

            // The page is built after the loop, so any requested theme's resources are already
            // merged when it is constructed.
            ms_RootPage = new Page(e.InitParams);
            this.RootVisual = ms_RootPage;

            if (ms_DebugLogEnabled == true)
            {
                ms_RootPage.MaxDebugLogCount = ms_MaxDebugLogCount;
                ms_RootPage.ShowDebugLog();
            }
        }

        /// <summary>
        /// Event triggered when the application is exiting
        /// </summary>
        private void Application_Exit(object sender, EventArgs e)
        {
            // Each resource is closed only if it was opened, in this order: writer, then stream,
            // then store.
            if (m_StreamWriter != null)
            {
                m_StreamWriter.Close();
                m_StreamWriter.Dispose();
            }

            if (m_IsolatedSFS != null)
            {
                m_IsolatedSFS.Close();
                m_IsolatedSFS.Dispose();
            }

            if (m_IsolatedSF != null)
            {
                m_IsolatedSF.Dispose();
            }

        }

        /// <summary>
        /// Event triggered when there has been an unhandled exception in the application
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then notify the browser of the problem
            // so it can be logged for debugging
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // Setting Handled keeps Silverlight from ending the application after the
                // exception.
                e.Handled = true;

                try
                {
                    string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                    // Escapes the text for a double-quoted JavaScript string. Backslashes are
                    // doubled first, so the \n sequences added afterwards stay single. Double
                    // quotes become apostrophes, and each line-break style becomes \n. For
                    // example, C:\a "b" becomes C:\\a 'b'.
                    errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\r", @"\n").Replace("\n", @"\n");
                    
                    // Any exception raised while reporting is swallowed by the empty catch below.
                    HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
