/*
 * Exposes, as a bindable property, the error log path built under the user's roaming application
 * data folder.
 */
using System;

namespace MP3ListagoWPF.ViewModels {
    class MyMessageBoxErrorViewModel : ViewModelBase{
        /// <summary>
        /// Static: each constructor call rewrites both, and all instances share the last value set.
        /// </summary>
        private static string _myAppDataFolder;
        private static string _errorLogFile;

        public MyMessageBoxErrorViewModel() {
            _myAppDataFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\MP3 LisTaGo";
            _errorLogFile = _myAppDataFolder + @"\MP3LisTaGo.errorlog";
        }
        
        // *** Properties needed by the views ***
        public string ErrorLogFile {
            get { return _errorLogFile; }
            set {
                _errorLogFile = value;
                OnPropertyChanged("ErrorLogFile");
            }
        }

    }
}
