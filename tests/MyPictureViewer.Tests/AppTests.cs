/*
 * Checks App's startup and its error reporting. After startup, RootVisual must be a MainPage. An
 * exception that escapes dispatcher work must be marked handled and written to the page as one
 * script line.
 */
using System;
using System.IO;
using System.Windows;
using Xunit;

namespace MyPictureViewer.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartupShowsMainPage()
        {
            var app = new App();
            app.RaiseStartup();

            Assert.IsType<MainPage>(app.RootVisual);
        }

        [Fact]
        public void ReportsAnUnhandledErrorToThePage()
        {
            var app = new App();
            ApplicationUnhandledExceptionEventArgs report = null;
            app.UnhandledException += (sender, e) => report = e;
            var page = new StringWriter();
            var error = Console.Error;
            // Console.Error stands for the page's script console, because HtmlWindow.Eval writes
            // there. The finally block puts the real stream back even if the test fails.
            Console.SetError(page);
            try
            {
                Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\r\ne"));
                Deployment.Current.Dispatcher.Run();
            }
            finally
            {
                Console.SetError(error);
            }

            Assert.True(report.Handled);
            var stackTrace = report.ExceptionObject.StackTrace.Replace("\r\n", "\\n").Replace("\n", "\\n");
            // Quotes become single quotes, the backslash is doubled, and line breaks in the
            // message and stack trace become a literal \n. That keeps the error text inside one
            // JavaScript string.
            Assert.Equal("throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne" + stackTrace + "\");" + Environment.NewLine, page.ToString());
        }
    }
}
