/*
 * Code-behind for a message box window that closes when Return is pressed or when its click
 * handler runs.
 */
using System.Windows.Input;

namespace MP3ListagoWPF.Views
{
	public partial class MyMessageBoxView
	{
		public MyMessageBoxView()
		{
			InitializeComponent();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				Close();
			}
		}

		private void OnClicked(object sender, System.Windows.RoutedEventArgs e)
		{
			Close();
		}
	}
}
