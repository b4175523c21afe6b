/*
 * Sets up the WPF application before any window opens. The constructor first hooks a last-chance
 * handler for unhandled exceptions, then runs three startup steps in order: the single-instance
 * check, the screen-size check and the merge of shared resources. The exception hook comes first
 * so that failures in those steps are logged too. Both checks call Shutdown and return, and the
 * constructor then carries on with the remaining steps.
 */
using System;
using System.Windows;
using MP3ListagoWPF.Classes;
using System.Windows.Controls;

namespace MP3ListagoWPF
{
    public partial class App : Application
    {
        /// <summary>
        /// Static, so the named mutex stays referenced for the whole process and keeps the name
        /// claimed while this instance runs.
        /// </summary>
        private static System.Threading.Mutex _mutex = null;

        public App()
        {
            AppDomain.CurrentDomain.UnhandledException += WriteUnhandledExceptionsToLog;

            CheckIfAlreadyRunning();
            CheckScreenResolution();
            LoadResourceDictionary();

            // Set the default tooltip duration for all windows (milliseconds).
            System.Windows.Controls.ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(System.Windows.UIElement), new FrameworkPropertyMetadata(5000));
        }

        private void WriteUnhandledExceptionsToLog(object sender, UnhandledExceptionEventArgs e)
        {
            // Each inner exception is logged as its own entry, outermost first, until the chain
            // ends.
            var ex = (Exception)e.ExceptionObject;
            ErrorLogging.WriteToLog(ex, "Fatal error exception:");

            while(ex.InnerException != null)
            {
                ex = ex.InnerException;
                ErrorLogging.WriteToLog(ex, "Fatal error inner exception:");
            }

            // worker threads can't open a window: show the error box on the UI thread
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var errorView = new Views.MyMessageBoxErrorView();
                errorView.DataContext = new ViewModels.MyMessageBoxErrorViewModel();
                errorView.ShowDialog();
            }));
        }

        private void CheckScreenResolution()
        {
            // For example, a 1366x768 screen is rejected because its height is below 800, even
            // though its width passes.
            var primaryRect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            if(primaryRect.Width < 1280 || System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < 800)
            {
                MessageBox.Show(MP3ListagoWPF.Resources.AppStrings.ErrorScreenResolutionTooLow, MP3ListagoWPF.Resources.AppStrings.TitleErrorScreenResolutionTooLow);
                Application.Current.Shutdown();
            }
        }

        private void CheckIfAlreadyRunning()
        {
            bool alreadyRunning;
            // The out value is true only when this call created the mutex, so false means another
            // process already holds the name.
            _mutex = new System.Threading.Mutex(false, "MP3LisTaGo", out alreadyRunning);
            if (!alreadyRunning)
            {
                string message = MP3ListagoWPF.Resources.AppStrings.AlreadyRunningMessage;
                MessageBox.Show(message, "MP3 LisTaGo");
                Application.Current.Shutdown();
            }
        }

        private void LoadResourceDictionary()
        {
            var resourceDictionary = new ResourceDictionary();
            // The pack URI loads the XAML compiled into the application's assembly; merging it
            // makes its resources available to every window.
            resourceDictionary.Source = new Uri("pack://application:,,,/MP3Listago;Component/ApplicationResources.xaml");

            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }
    }
}
