// A plain stand-in for the Silverlight plug-in runtime, which no registry serves: only the
// members that MyPictureViewer calls, and what a host needs to play the plug-in. It loads no
// markup and draws nothing; the UI thread is whichever thread runs the dispatcher.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Threading;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class UIElement
    {
    }

    public class Application
    {
        /// <summary>
        /// The plug-in makes the application on its UI thread, which from then on posts
        /// through the dispatcher.
        /// </summary>
        public Application()
        {
            Current = this;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Deployment.Current.Dispatcher));
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Loads no markup here.
        /// </summary>
        protected void InitializeComponent()
        {
        }

        /// <summary>
        /// The plug-in's part: starts the application.
        /// </summary>
        public void RaiseStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        /// <summary>
        /// The plug-in's part: ends the application.
        /// </summary>
        public void RaiseExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Queues work for the UI thread.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.queue.Add(action);
        }

        /// <summary>
        /// Runs the queued work on the calling thread, which plays the UI thread: until nothing
        /// is queued, or, given a condition, waiting up to ten seconds at a time for work until
        /// it holds. An exception that escapes the work goes to the application's
        /// UnhandledException, and on up only when no handler set Handled.
        /// </summary>
        public void Run(Func<bool> until = null)
        {
            Action action;
            while (until == null ? this.queue.TryTake(out action) : !until() && this.queue.TryTake(out action, 10000))
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    if (!Application.Current.RaiseUnhandledException(e))
                    {
                        throw;
                    }
                }
            }
        }
    }

    public class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            this.dispatcher.BeginInvoke(() => d(state));
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        /// <summary>
        /// Loads no markup here.
        /// </summary>
        protected void InitializeComponent()
        {
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Runs script on the hosting page; here it goes to standard error, as the page's script
        /// console would show it.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}

namespace System.ComponentModel
{
    public static class DesignerProperties
    {
        /// <summary>
        /// False outside a design tool; a design tool, or a test, sets it.
        /// </summary>
        public static bool IsInDesignTool { get; set; }
    }
}
