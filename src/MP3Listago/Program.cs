/*
 * Starts the application once per named mutex, refuses screens smaller than 1024×768, then runs
 * MainForm. Any exception, whether from the resolution check or escaping the main form, is logged
 * and answered with either a resolution message or a generic error dialog before exiting.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using MP3LisTaGo.Resources;

namespace MP3LisTaGo
{
    static class Program
    {        
        /// <summary>
        /// Held in a static field so the mutex stays referenced, and its name stays claimed, for
        /// the whole life of the process.
        /// </summary>
        private static Mutex _mutex;

        [STAThread]
        static void Main()
        {
            Boolean createdNew;
            _mutex = new Mutex(false, "MP3LisTaGo", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("MP3 LisTaGo is already running.", "MP3 LisTaGo");
                return;
            }
            
            try
            {       
                // check for screen resolution
                if (Screen.PrimaryScreen.Bounds.Width < 1024 || Screen.PrimaryScreen.Bounds.Height < 768)
                    throw new Exception("Screen Resolution Too Low");                
                
                // Starts application
                Application.EnableVisualStyles();
                // Must run before any window is created; WinForms throws InvalidOperationException
                // otherwise.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                // The resolution case is recognised only by exact message text, so the string
                // thrown above and this comparison must change together.
                ErrorLogging.WriteToLog(ex);

                // show message to user if screen resolution is too low
                if (string.Compare(ex.Message, "Screen Resolution Too Low") == 0)
                {
                    MessageBox.Show(AppStrings.ErrorScreenResolutionTooLow, AppStrings.TitleErrorScreenResolutionTooLow);
                    Application.Exit();
                }
                else // show the generic error message if the exception is unknown
                {
                    MyMessageBoxError buildError = new MyMessageBoxError();
                    buildError.ShowDialog();
                    Application.Exit();
                }
            }
        }
    }
}
