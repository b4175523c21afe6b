/*
 * Backs the Help/About box with two commands, each opening a fixed web address through
 * Process.Start. If the launch fails, the exception is logged and an error message box is shown.
 * The view passed in is kept so that one of the two error boxes can be shown over it. Both
 * commands can always execute, so their controls are never disabled by this model.
 */
using MP3ListagoWPF.Classes;
using System.Windows.Input;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;
using System.Diagnostics;

namespace MP3ListagoWPF.ViewModels
{
    class MyMessageBoxHelpAboutViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only as the owner for the message box shown when the first link fails to open.
        /// </summary>
        private MyMessageBoxHelpAboutView _myMessageBoxHelpAboutView;
        
        public MyMessageBoxHelpAboutViewModel(MyMessageBoxHelpAboutView myMessageBoxHelpAboutView)
        {
            _myMessageBoxHelpAboutView = myMessageBoxHelpAboutView;

            CreateCommands();
        }

        public ICommand LaunchUltraId3Link { get; set; }
        public ICommand LaunchHundredMilesSoftwareLink { get; set; }

        private void CreateCommands()
        {
            // The command parameter is ignored; each lambda calls its Execute method with no
            // arguments.
            LaunchUltraId3Link = new CommandBase(param => LaunchUltraId3LinkExecute(), LaunchUltraId3LinkCanExecute);
            LaunchHundredMilesSoftwareLink = new CommandBase(param => LaunchHundredMilesSoftwareLinkExecute(), LaunchHundredMilesSoftwareLinkCanExecute);
        }

        private void LaunchUltraId3LinkExecute()
        {
            const string ultraId3URL = "http://www.UltraID3Lib.com";
            try
            {
                // Process.Start with a URL hands it to the shell, which normally opens the default
                // browser; failures are caught below.
                Process.Start(ultraId3URL);
            }
            catch(System.Exception exception)
            {
                ErrorLogging.WriteToLog(exception);

                MessageHandler.ShowMessageBox(AppStrings.TitleUnableToLaunchDefaultBrowser, AppStrings.ErrorUnableToLaunchDefaultBrowser, _myMessageBoxHelpAboutView);
            }
        }

        private bool LaunchUltraId3LinkCanExecute(object parameter)
        {
            return true;
        }

        private void LaunchHundredMilesSoftwareLinkExecute()
        {
            const string hundredMilesSoftwareURL = "http://www.HundredMilesSoftware.com";
            try
            {
                Process.Start(hundredMilesSoftwareURL);
            }
            catch(System.Exception exception)
            {
                ErrorLogging.WriteToLog(exception);

                // No owner view is passed here, unlike the message box for the other link.
                MessageHandler.ShowMessageBox(AppStrings.TitleUnableToLaunchDefaultBrowser, AppStrings.ErrorUnableToLaunchDefaultBrowser);
            }
        }

        private bool LaunchHundredMilesSoftwareLinkCanExecute(object parameter)
        {
            return true;
        }
    }
}
