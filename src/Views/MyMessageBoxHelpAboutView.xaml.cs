/*
 * Shows a Help/About message box that closes when the user presses Return or when the click
 * handler wired in its markup runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;


namespace MP3ListagoWPF.Views {
    public partial class MyMessageBoxHelpAboutView {
        public MyMessageBoxHelpAboutView() {
            InitializeComponent();
        }
        private void OnKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                Close();
            }
        }
        private void OnClicked(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
