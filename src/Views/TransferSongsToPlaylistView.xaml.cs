/*
 * Code-behind for a window that only loads its XAML layout and holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using MP3ListagoWPF;

namespace MP3ListagoWPF.Views
{
	/// <summary>
	/// Interaction logic for TransferSongsToPlaylistView.xaml
	/// </summary>
	public partial class TransferSongsToPlaylistView : Window
	{
		public TransferSongsToPlaylistView()
		{
			InitializeComponent();
		}
	}
}
