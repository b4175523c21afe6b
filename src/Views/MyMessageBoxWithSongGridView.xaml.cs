/*
 * Code-behind for a dialog window that closes on a Return key press or through its click handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MP3ListagoWPF;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for MyMessageBoxWithSongGridView.xaml
    /// </summary>
    public partial class MyMessageBoxWithSongGridView : Window
    {
        public MyMessageBoxWithSongGridView()
        {
			InitializeComponent();
		}

        private void OnKeyDown(object sender, KeyEventArgs e)
		{
			// Other keys are ignored, so only Return dismisses the window from the keyboard.
			if (e.Key == Key.Return)
			{
				Close();
			}
		}

		private void OnClicked(object sender, RoutedEventArgs e)
		{
			Close();
		}
    }
}
