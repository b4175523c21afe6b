/*
 * Code-behind for a message box window that closes when the Return key is pressed or when its
 * click handler runs; other keys leave it open.
 */
using System.Windows;
using System.Windows.Input;

namespace MP3ListagoWPF.Views
{
    public partial class MyMessageBoxWithSongListView : Window
    {
        public MyMessageBoxWithSongListView()
        {
            InitializeComponent();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Close this window.
                Close();
            }

        }

        private void OnClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
