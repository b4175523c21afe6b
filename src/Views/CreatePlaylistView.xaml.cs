/*
 * Window code-behind that only loads the layout defined in its XAML.
 */
using System.Windows;

namespace MP3ListagoWPF.Views
{
    public partial class CreatePlaylistView : Window
    {
        public CreatePlaylistView()
        {
            InitializeComponent();
        }
    }
}
